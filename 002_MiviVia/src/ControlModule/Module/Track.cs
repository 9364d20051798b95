/*
 * Plain data holder for a track, with public fields and no behavior. String fields start as empty
 * strings, the point, position and hidelabel collections start empty, and DrawHeight and Delay are
 * zeroed explicitly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public class Track
    {
        public string track_svae_path = "";
        public string robot_type = "";
        public string trackName = "";
        public string trackModel = "";
        public List<Point> ListLabelLoction = new List<Point>();
        public List<PointF> ListDrawpoint = new List<PointF>();
        public List<Position> Listposition = new List<Position>();
        public Dictionary<int, int> hidelabel = new Dictionary<int, int>();
        /// <summary>
        /// SafeHeight and Radius have no initializer, so the language gives them 0, the same as the
        /// explicitly zeroed DrawHeight.
        /// </summary>
        public float SafeHeight;
        public float DrawHeight = 0.0F;
        public float Radius;
        public int Delay = 0;
        public String Trailhand = "";
        public string Input = "";
        public string Output = "";
    }

}
