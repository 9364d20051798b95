/*
 * Holds the settings of a track block: the list of Position points it follows, speed, radius, safe
 * and draw heights, output name and content, delay and its drawing point. Every member is a stored
 * value with a default, and the fields are declared after the properties. Loction clamps a
 * negative X to 10, and Clone makes a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MiviVia.Baseclass;
using MiviVia.Lang;

namespace MiviVia.ControlModule.ModuleProperty
{
    public class Trackproperty: ICloneable
    {

        public string id {
            set { _id = value; }
            get { return _id; }
        }

        public string Name {
            set { _Name = value; }
            get { return _Name; }
        }
     
        public float MoveSpeed
        {
            set { _MoveSpeed = value; }
            get { return _MoveSpeed; }
        }
        public string TrackOutputContent
        {
            set { _TrackOutputContent = value; }
            get { return _TrackOutputContent; }
        }
        public int Delay
        {
            set { _Delay = value; }
            get { return _Delay; }
        }
        public string TrackOutputName
        {
            set { _TrackOutputName = value; }
            get { return _TrackOutputName; }
        }

        public Point Loction
        {
            set
            {
                // A negative X is replaced by 10; Y is stored as given.
                if (value.X < 0) value.X = 10;
                _loction = value;
            }
            get { return _loction; }
        }

        public string Trailhand
        {
            set { _trailhand = value; }
            get { return _trailhand; }
        }
        public string Trackmode
        {
            set { _trackmode = value; }
            get { return _trackmode; }
        }

        /// <summary>
        /// The setter stores the caller's list itself, so later changes the caller makes to that
        /// list show up here.
        /// </summary>
        public List<Position> Listposition
        {
            set { _Listposition = value; }
            get { return _Listposition; }
        }
        

        public float Radius
        {
            set { _radius = value; }
            get { return _radius; }
        }

        public float SafeHeight
        {
            set { _safeHeight = value; }
            get { return _safeHeight; }
        }

        public float DrawHeight
        {
            set { _drawHeight = value; }
            get { return _drawHeight; }
        }
        public bool iscreateArrow {
            set { _iscreateArrow = value; }
            get { return _iscreateArrow; }
        }
        public object Clone()
        {
            // Shallow copy: the clone shares Listposition and VarDictionary, so adding a point to
            // the clone's list adds it to the original's too.
            return this.MemberwiseClone();
        }
        ~Trackproperty()
        {
          
        }


        private string _id = "";
        private string _trailhand = "";
        private string _Name = MultiLanguage.LoadSingle("Modules","Track",MultiLanguage.GetDefaultLanguage());
        private bool _iscreateArrow = false;
        private List<Position> _Listposition = new List<Position>();
        /// <summary>
        /// The defaults are a safe height of -10 and a draw height of -50, both stored as given
        /// with no check between them.
        /// </summary>
        private float _safeHeight = -10;
        private float _drawHeight = -50;
        private float _radius = 0;
        private string _trackmode = "";
        private Point _loction;
        private float _MoveSpeed = 100;
        /// <summary>
        /// The default output name is loaded from the Modules section in the default language when
        /// the instance is created.
        /// </summary>
        private string _TrackOutputName = MultiLanguage.LoadSingle("Modules","Output", MultiLanguage.GetDefaultLanguage());
        private string _TrackOutputContent = "";
        private int _Delay = 500;
        public Dictionary<string, string> VarDictionary = new Dictionary<string, string>();
    }
}
