/*
 * Holds the data of a connector arrow between two blocks and works out the route it is drawn
 * along. Arrowposition is the entry point. It rebuilds a nine-point polyline from startPoint to
 * endPoint: a short drop, a horizontal leg at startPoint.Y + 10, a vertical leg at labelloctinx, a
 * horizontal leg at endPoint.Y - 10 and a final drop into endPoint, with two-unit bevels at the
 * corners. The point getters share state: the chamfered getters write Regulatory_factors_one and
 * _two, which the plain IntermediatePoint_two and _three getters read, so the order in which
 * points are read changes what they return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MiviVia.Lang;
namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// Besides ids and condition text, each instance keeps the route inputs (startPoint, endPoint,
    /// labelloctinx) and reuses its PointF fields and one list as scratch values that the getters
    /// overwrite on every read.
    /// </summary>
    public class Arrowproperty
    {

        /// <summary>
        /// label_id
        /// </summary>
        public string labelid { get { return label_id; } set { label_id = value; } }
        /// <summary>
        /// Public field behind labelid; fatherlabelname splits it on '-', so an id of "3-2"
        /// resolves to "3".
        /// </summary>
        public string label_id = "";

        /// <summary>
        /// 箭头id
        /// </summary>
        public string arrowid { get { return arrow_id; } set { arrow_id = value; } }
        public string arrow_id = "";

        /// <summary>
        /// 尾相关标签id
        /// </summary>
        public string tailcorrelationlabelid { get { return _tailcorrelationlabelid; } set { _tailcorrelationlabelid = value; } }
        private string _tailcorrelationlabelid = "";

        /// <summary>
        /// 头相关标签id
        /// </summary>
        public string headcorrelationlabelid { get { return _headcorrelationlabelid; } set { _headcorrelationlabelid = value; } }
        private string _headcorrelationlabelid = "";

        public string Name { get { return _Name; } set { _Name = value; } }
        /// <summary>
        /// Loaded once per instance from the "Modules" language table in the default language;
        /// after construction it changes only through the setter.
        /// </summary>
        private string _Name = MultiLanguage.LoadSingle("Modules", "Arrow", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return labelid.Split('-')[0]; } }
        /// <summary>
        /// 箭头条件
        /// </summary>
        public string ConditionsContent { get { return _ConditionsContent; } set { _ConditionsContent = value; } }
        private string _ConditionsContent = "";

        /// <summary>
        /// else条件
        /// </summary>
        public bool elsechecked { get { return _elsechecked; } set { _elsechecked = value; } }
        private bool _elsechecked = false;

        /// <summary>
        /// 标签坐标x值
        /// </summary>
        public int labelloctinx { get { return _labelloctinx; } set { _labelloctinx = value; } }
        /// <summary>
        /// X of the vertical middle leg. Zero gives a route with no middle leg and no bevels at
        /// points two and three, and any value whose magnitude is at most Chamfering_unit also
        /// skips those bevels.
        /// </summary>
        private int _labelloctinx = 0;

        /// <summary>
        /// 箭头坐标集合
        /// </summary>
        public List<PointF> _Arrowposition = new List<PointF>(6);

        public PointF startPoint { get { return _startPoint; } set { _startPoint = value; } }
        private PointF _startPoint;

        #region 中点1坐标（倒角与未倒角）

        /// <summary>
        /// With Chamfering_unit at 2 the first leg drops 8 below the start, and the bevel adds the
        /// last 2 to reach the horizontal leg at startPoint.Y + 10.
        /// </summary>
        public PointF IntermediatePoint_one 
        {
            get 
            {
                _IntermediatePoint_one.X = startPoint.X;
                _IntermediatePoint_one.Y = startPoint.Y + 10 - Chamfering_unit;
                return _IntermediatePoint_one; 
            } 
        }
        private PointF _IntermediatePoint_one;


        public PointF IntermediatePoint_one_Chamfering
        {
            get
            {
                _IntermediatePoint_one_Chamfering.Y = IntermediatePoint_one.Y + Chamfering_unit;
                // X moves two units toward point two only when the horizontal gap is larger than
                // the unit, so a gap of 2 or less turns the bevel into a straight vertical step.
                // For example, a start X of 100 and a point-two X of 200 give 102.
                if (IntermediatePoint_one.X < IntermediatePoint_two.X  &&   Math.Abs( IntermediatePoint_one.X - IntermediatePoint_two.X)> Chamfering_unit)
                    _IntermediatePoint_one_Chamfering.X = IntermediatePoint_one.X + Chamfering_unit;
                else if (IntermediatePoint_one.X > IntermediatePoint_two.X && Math.Abs(IntermediatePoint_one.X - IntermediatePoint_two.X) > Chamfering_unit)
                    _IntermediatePoint_one_Chamfering.X = IntermediatePoint_one.X - Chamfering_unit;
                else
                    _IntermediatePoint_one_Chamfering.X = IntermediatePoint_one.X;
                return _IntermediatePoint_one_Chamfering;
            }
        }
        private PointF _IntermediatePoint_one_Chamfering;
        #endregion

        #region 中点2坐标（倒角与未倒角）

        public PointF IntermediatePoint_two
        {
            get
            {
                // A labelloctinx of 0 means there is no middle leg, so point two sits straight
                // below the start.
                if (labelloctinx == 0)
                {
                    _IntermediatePoint_two.X = startPoint.X;
                }
                else
                {
                    // Regulatory_factors_one moves this corner one unit back against the turn, so
                    // that the bevel ends exactly on labelloctinx.
                    _IntermediatePoint_two.X = labelloctinx + Regulatory_factors_one;
                }
                _IntermediatePoint_two.Y = IntermediatePoint_one.Y + Chamfering_unit;
                // A negative X is replaced by 10.
                if (_IntermediatePoint_two.X < 0) 
                    _IntermediatePoint_two.X = 10.0f;
                return _IntermediatePoint_two;
            }
        }
        private PointF _IntermediatePoint_two;

        public PointF IntermediatePoint_two_Chamfering
        {
            get
            {
                // There is no bevel when labelloctinx is within one unit of zero or when the
                // horizontal leg is at most one unit long. The factor is then reset so the plain
                // point is not shifted either.
                if (Math.Abs(labelloctinx) <= Chamfering_unit || Math.Abs(IntermediatePoint_one.X-IntermediatePoint_two.X ) <= Chamfering_unit)
                {
                    Regulatory_factors_one = 0;
                    _IntermediatePoint_two_Chamfering = IntermediatePoint_two;

                }
                else
                {
                    if (IntermediatePoint_one.X < IntermediatePoint_two.X )
                    {
                        // Setting the factor before reading IntermediatePoint_two again moves that
                        // point to labelloctinx - 2, and adding the unit puts the bevel end on
                        // labelloctinx itself. For example, labelloctinx 200 with a start X of 100
                        // gives point two at 198 and the bevel at 200.
                        Regulatory_factors_one = -Chamfering_unit;
                        _IntermediatePoint_two_Chamfering.X = IntermediatePoint_two.X + Chamfering_unit;
                        // Y steps two units toward point three when the vertical leg is longer
                        // than the unit; for example, 60 heading toward 190 gives 62.
                        if (IntermediatePoint_two.Y < IntermediatePoint_three.Y && Math.Abs( IntermediatePoint_two.Y - IntermediatePoint_three.Y)> Chamfering_unit)
                            _IntermediatePoint_two_Chamfering.Y = IntermediatePoint_two.Y + Chamfering_unit;
                        else if (IntermediatePoint_two.Y > IntermediatePoint_three.Y && Math.Abs(IntermediatePoint_two.Y - IntermediatePoint_three.Y) > Chamfering_unit)
                            _IntermediatePoint_two_Chamfering.Y = IntermediatePoint_two.Y - Chamfering_unit;
                        else
                            _IntermediatePoint_two_Chamfering.Y = IntermediatePoint_two.Y;
                    }
                    else
                    {

                        // Mirror of the branch above for a leftward turn: point two moves to
                        // labelloctinx + 2 and the bevel still ends on labelloctinx.
                        Regulatory_factors_one = Chamfering_unit;
                        _IntermediatePoint_two_Chamfering.X = IntermediatePoint_two.X - Chamfering_unit;
                        if (IntermediatePoint_two.Y < IntermediatePoint_three.Y && Math.Abs(IntermediatePoint_two.Y - IntermediatePoint_three.Y) > Chamfering_unit)
                            _IntermediatePoint_two_Chamfering.Y = IntermediatePoint_two.Y + Chamfering_unit;
                        else if (IntermediatePoint_two.Y > IntermediatePoint_three.Y && Math.Abs(IntermediatePoint_two.Y - IntermediatePoint_three.Y) > Chamfering_unit)
                            _IntermediatePoint_two_Chamfering.Y = IntermediatePoint_two.Y - Chamfering_unit;
                        else
                            _IntermediatePoint_two_Chamfering.Y = IntermediatePoint_two.Y;
                    }
                    
                }
                return _IntermediatePoint_two_Chamfering;
            }
        }
        private PointF _IntermediatePoint_two_Chamfering;
        #endregion

        #region 中点3坐标（倒角与未倒角）

        public PointF IntermediatePoint_three
        {
            get
            {
                // With labelloctinx 0, point three coincides with point four, so the route runs as
                // one straight segment from point two to point four.
                if (labelloctinx == 0)
                {
                    _IntermediatePoint_three.X = IntermediatePoint_four.X;
                }
                else
                {
                    _IntermediatePoint_three.X = labelloctinx;
                }
                // Regulatory_factors_two moves this corner one unit off the bottom leg, so that
                // the bevel lands on that leg.
                _IntermediatePoint_three.Y = IntermediatePoint_four.Y + Regulatory_factors_two;
                if (_IntermediatePoint_three.X < 0)
                    _IntermediatePoint_three.X = 10.0f;
                return _IntermediatePoint_three;
            }
        }
        private PointF _IntermediatePoint_three;

        public PointF IntermediatePoint_three_Chamfering
        {
            get
            {
                // Same skip rule as point two, judged on the vertical gap between points two and
                // three.
                if (Math.Abs(labelloctinx) <= Chamfering_unit || Math.Abs(IntermediatePoint_two.Y - IntermediatePoint_three.Y) <= Chamfering_unit) 
                {
                    Regulatory_factors_two = 0;
                    _IntermediatePoint_three_Chamfering = IntermediatePoint_three;
                }
                else
                {
                    if (IntermediatePoint_two.Y < IntermediatePoint_three.Y)
                    {
                        // On a downward leg, point three rises to endPoint.Y - 12 and the bevel
                        // ends on endPoint.Y - 10, the level of point four. For example, an end of
                        // (300,200) with labelloctinx 200 gives point three at (200,188) and the
                        // bevel at (202,190).
                        Regulatory_factors_two = -Chamfering_unit;
                        _IntermediatePoint_three_Chamfering.Y = IntermediatePoint_three.Y + Chamfering_unit;
                        if (IntermediatePoint_three.X < IntermediatePoint_four.X && Math.Abs(IntermediatePoint_three.X - IntermediatePoint_four.X) > Chamfering_unit)
                            _IntermediatePoint_three_Chamfering.X = IntermediatePoint_three.X + Chamfering_unit;
                        else if (IntermediatePoint_three.X > IntermediatePoint_four.X && Math.Abs(IntermediatePoint_three.X - IntermediatePoint_four.X) > Chamfering_unit)
                            _IntermediatePoint_three_Chamfering.X = IntermediatePoint_three.X - Chamfering_unit;
                        else
                            _IntermediatePoint_three_Chamfering.X = IntermediatePoint_three.X;
                    }
                    else
                    {
                        // On an upward leg, point three drops to endPoint.Y - 8 and the bevel
                        // again ends on the level of point four.
                        Regulatory_factors_two = Chamfering_unit;
                        _IntermediatePoint_three_Chamfering.Y = IntermediatePoint_three.Y - Chamfering_unit;
                        if (IntermediatePoint_three.X < IntermediatePoint_four.X && Math.Abs(IntermediatePoint_three.X - IntermediatePoint_four.X) > Chamfering_unit)
                            _IntermediatePoint_three_Chamfering.X = IntermediatePoint_three.X + Chamfering_unit;
                        else if (IntermediatePoint_three.X > IntermediatePoint_four.X && Math.Abs(IntermediatePoint_three.X - IntermediatePoint_four.X) > Chamfering_unit)
                            _IntermediatePoint_three_Chamfering.X = IntermediatePoint_three.X - Chamfering_unit;
                        else
                            _IntermediatePoint_three_Chamfering.X = IntermediatePoint_three.X;
                    }
                }
                return _IntermediatePoint_three_Chamfering;
            }
        }
        private PointF _IntermediatePoint_three_Chamfering;
        #endregion

        /// <summary>
        /// Always 10 units above endPoint, which forms the last vertical leg into the end.
        /// </summary>
        public PointF IntermediatePoint_four
        {
            get
            {
                _IntermediatePoint_four.X = endPoint.X;
                _IntermediatePoint_four.Y =endPoint.Y-10 ;
                return _IntermediatePoint_four;
            }
        }
        private PointF _IntermediatePoint_four;
        public PointF IntermediatePoint_four_Chamfering
        {
            get
            {            
                return _IntermediatePoint_four_Chamfering;
            }
        }
        private PointF _IntermediatePoint_four_Chamfering;

        public PointF endPoint { get { return _endPoint; } set { _endPoint = value; } }
        private PointF _endPoint;
        /// <summary>
        /// Rebuilds the shared list on every read and returns the same instance, so a caller
        /// holding an earlier result sees it change. The first bevel and points two and three are
        /// read before the chamfered getters update the factors, so they use the factors left by
        /// the previous read. With start (100,50), end (300,200) and labelloctinx 200, the first
        /// read gives point two at (200,60) and point three at (200,190); later reads give (198,60)
        /// and (200,188).
        /// </summary>
        public List<PointF> Arrowposition
        {
            get
            {
                _Arrowposition.Clear();
                _Arrowposition.Add(startPoint);
                _Arrowposition.Add(IntermediatePoint_one);
                _Arrowposition.Add(IntermediatePoint_one_Chamfering);
                _Arrowposition.Add(IntermediatePoint_two);
                _Arrowposition.Add(IntermediatePoint_two_Chamfering);
                _Arrowposition.Add(IntermediatePoint_three);
                _Arrowposition.Add(IntermediatePoint_three_Chamfering);
                _Arrowposition.Add(IntermediatePoint_four);
                _Arrowposition.Add(endPoint);
                return _Arrowposition;
            }
        }


        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;

        public bool Checkmes { get { return _checkmes; } set { _checkmes = value; } }
        private bool _checkmes = false;

        public bool RedrawState { get { return _RedrawState; } set { _RedrawState = value; } }
        private bool _RedrawState = false;
        /// <summary>
        /// Bevel size in units; it also sets the first leg to 10 minus this value.
        /// </summary>
        private int Chamfering_unit = 2;
        /// <summary>
        /// Shift added to IntermediatePoint_two.X: 0, or plus or minus Chamfering_unit. Only
        /// IntermediatePoint_two_Chamfering writes it.
        /// </summary>
        private int Regulatory_factors_one = 0;
        /// <summary>
        /// Shift added to IntermediatePoint_three.Y. Only IntermediatePoint_three_Chamfering writes
        /// it, with the same three possible values.
        /// </summary>
        private int Regulatory_factors_two = 0;

        /// <summary>
        /// Shallow copy: the clone shares the _Arrowposition list with the original, so reading
        /// Arrowposition on either one rewrites the list both hold. Points and factors are copied.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();

        }

        ~Arrowproperty()
        {
        }
    
    }
}
