/*
 * Base types for simple plane geometry on Tekla points. Equations holds up to three points and
 * declares the calculate, evaluate and feasibility steps. EquationLine implements them as a
 * straight line y = K·x + B through P1 and P2, using only X and Y. Callers set the points, check
 * IsPossibleCalculate and call Calc before FuncValue, because K and B keep their last values until
 * Calc or the setters change them.
 */
using System;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using M = Tekla.Structures.Model;
using TSG = Tekla.Structures.Geometry3d;
using TSMath = Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing;


namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
	public abstract class BaseDraw
	{
		protected BaseDraw()
		{

		}

	}

    public abstract class Equations
    {
        protected TSG.Point _P1;
        protected TSG.Point _P2;
        protected TSG.Point _P3;
        public abstract void Calc();
        public abstract double FuncValue(double X);
        public abstract bool IsPossibleCalculate();

        public Equations(TSG.Point p1, TSG.Point p2, TSG.Point p3)
        {
            _P1 = p1;
            _P2 = p2;
            _P3 = p3;
        }

        public Equations() : this(null, null, null)
        {
        }

        public TSG.Point P1
        {
            get
            {
                return _P1;
            }
            set
            {
                _P1 = value;
            }
        }

        public TSG.Point P2
        {
            get
            {
                return _P2;
            }
            set
            {
                _P2 = value;
            }
        }

        public TSG.Point P3
        {
            get
            {
                return _P3;
            }
            set
            {
                _P3 = value;
            }
        }
    }

    public class EquationLine:Equations
    {
        protected double _K;
        protected double _B;
        protected double _Angel;
        public EquationLine(TSG.Point p1, TSG.Point p2)
            : base(p1, p2, null)
        {

        }

        public EquationLine():this(null,null)
        {
        }

        public virtual double K
        {
            get 
            {
                return _K;
            }
            // Setting K also updates the angle, but B is left as it was.
            set
            {
                _K = value;
                _Angel = Math.Atan(value);
            }
        }

        public virtual double B
        {
            get
            {
                return _B;
            }
            set
            {
                _B = value;
            }
        }

        public virtual double Angle
        {
            get
            {
                return _Angel;
            }
        }

        /// <summary>
        /// The angle in degrees; for example, K = 1 gives atan 1 = π/4, which is 45 degrees.
        /// </summary>
        public virtual double GAngle
        {
            get
            {
                return _Angel*180/Math.PI;
            }
        }

        public override void Calc()
        {
            if (IsPossibleCalculate())
            {
                // Example: P1 (0,1) and P2 (2,5) give K = (1-5)/(0-2) = 2 and B = 1 - 2·0 = 1,
                // with an angle of about 63.43 degrees.
                _K = (_P1.Y - _P2.Y) / (_P1.X - _P2.X);
                _B = _P1.Y - _K * _P1.X;
                _Angel = Math.Atan(_K);
            }
        }

        public override bool IsPossibleCalculate()
        {
            // Vertical lines, where both X values are equal, are rejected because the slope would
            // divide by zero; Calc then leaves K, B and the angle unchanged.
            return (_P1 != null && _P2 != null && _P1.X != _P2.X);
        }

        public virtual double Length()
        {          
            // Distance in the XY plane only: Z is ignored, and a missing point gives 0.
            if ((this.P1 != null) && (this.P2 != null))            
                return Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2));
            else
                return 0;
        }

        public override double FuncValue(double X)
        {
            return this.K * X + this.B;            
        }
    }
}
