using System;
using System.Collections;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// Arithmetic Ruler utilizes min, max, count, and interval values
	/// to perform calculations as a double Type
	/// </summary>
	public class NumericRuler:IRuler,IList,IEnumerator,IComparer,IDisposable,IAdvanceAxis,IScrollScaleWindow,IMapWindow,IMapLog,INumericRangeType
	{

		#region ExtendRange
		private Infragistics.UltraChart.Shared.Styles.AxisRangeType mRangeType;
		/// <summary>
		/// Gets or sets axis rangetype flag
		/// </summary>
		public Infragistics.UltraChart.Shared.Styles.AxisRangeType RangeType
		{
			get { return mRangeType; }
			set{mRangeType = value;}
		}
		
		private double mRangeMin;

		/// <summary>
		/// Gets or sets the fake range Minimum
		/// </summary>
		public double RangeMin
		{
			get
			{
				return mRangeMin;
			}
			set
			{
				mRangeMin = value;
			}
		}

		private double mRangeMax;

		/// <summary>
		/// Gets or sets the fake range Maximum 
		/// </summary>
		public double RangeMax
		{
			get
			{
				return mRangeMax;
			}
			set
			{
				mRangeMax = value;
			}
		}
		#endregion

        private double m_Scroll = 0;
        private double m_Scale = 1.0f;
        private double m_MapMinimum = 0.0d;
        private double m_MapMaximum = 1.0d;

        private double m_WindowMinimum = 0.0f;
        private double m_WindowMaximum = 1.0f;
        private double m_WindowInterval;

        private double m_Minimum = 0.0f;
        private double m_Maximum = 1.0f;
		
		private double m_LogBase = 10.0f;
		private double m_Exponent_min = -1.0f;
		private double m_Exponent_max = 1.0f;

        private Infragistics.UltraChart.Shared.Styles.NumericAxisType m_RulerType;
		
        /// <summary>
        /// The ruler is its own enumerator, and this index is shared. GetEnumerator resets it, so
        /// only one enumeration can be active at a time.
        /// </summary>
        private int CurrentIndex = 0;

        /// <summary>
        /// The fields are set directly, so no window correction runs. Clear then sets the window to
        /// the full range with scale 1, scroll 0 and a single interval.
        /// </summary>
        public NumericRuler(double min,double max)
        {
            m_Maximum = max;
            m_Minimum = min;

            Clear();
        }

        public void Dispose()
        {
        }

		#region Comparer
		public bool CanCompare(IRuler obj2)
		{
			return this.Type.Equals(obj2.Type);
		}

		public Type Type
		{
			get{return typeof(double);}
		}

		/// <summary>
		/// Both values are parsed from ToString with the current culture. A null argument or a
		/// non-numeric string throws.
		/// </summary>
		public int Compare(object obj1, object obj2)
		{
			int result=0;
			double v1 = double.Parse(obj1.ToString());
			double v2 = double.Parse(obj2.ToString());
			if (v1>v2)
			{result = 1;}
			if (v1<v2)
			{result = -1;}
			return result;
		}

		public IRuler Merge (IRuler toBeMergedWith)
		{

			// The argument must be a NumericRuler, or the cast throws. The result spans the
			// smallest and largest of the four bounds and takes none of this ruler's scroll,
			// scale, map or log settings.
			NumericRuler r2 = (NumericRuler)toBeMergedWith;
			double[] values = new double[]{
											 this.m_Minimum,
											 this.m_Maximum,
											 (double)r2.Minimum,
											 (double)r2.Maximum
										 };
			int[] sorted = MiscFunctions.GetSortedOrderDouble(values);
			return new NumericRuler(values[sorted[0]],values[sorted[sorted.Length-1]]);
		}
		#endregion

		#region RulerType
		/// <summary>
		/// Gets or sets the Ruler type of the NumericAxis
		/// </summary>
		public Infragistics.UltraChart.Shared.Styles.NumericAxisType RulerType
		{
			
			get
			{
				return m_RulerType;
			}
			set
			{
				this.m_RulerType = value;
			}		
		}
		#endregion


        #region Scroll/Scale
        /// <summary>
        /// Gets or sets the scroll value linearly mapped to a
        /// value between the 0.0 and 1.0
        /// </summary>
        public double Scroll 
        {
            get{return m_Scroll;}
            set{m_Scroll = value;CorrectWindowMinMax();}
        }

        /// <summary>
        /// Gets or sets the scale value linearly mapped to a
        /// value between the 0.0 and 1.0
        /// </summary>
        public double Scale 
        {
            get{return m_Scale;}
            set{m_Scale = value;CorrectWindowMinMax();}
        }
        #endregion

        #region WindowMap
        /// <summary>
        /// Gets the measurement range of the ruler
        /// </summary>
        public double MapRange
        {
            get{return m_MapMaximum-m_MapMinimum;}
        }

        /// <summary>
        /// Gets or sets the measurement minimum of the ruler
        /// </summary>
        public double MapMinimum
        {
            get{return m_MapMinimum;}
            set{m_MapMinimum=value;}
        }

        /// <summary>
        /// Gets or sets the measurement maximum of the ruler
        /// </summary>
        public double MapMaximum
        {
            get{return m_MapMaximum;}
            set{m_MapMaximum=value;}
        }
        #endregion

        #region Bounds
        /// <summary>
        /// Gets or sets the Minimum Data Value
        /// </summary>
        public object Minimum
        {
            get {return m_Minimum;}
            set 
            {
                // The window is rebuilt from the current scroll and scale, so it moves with the
                // new bounds. Setting Minimum above the current Maximum leaves TotalRange negative
                // until Maximum is set.
                m_Minimum = Double.Parse(value.ToString());
                CorrectWindowMinMax();
            }
        }

        /// <summary>
        /// Gets or sets the Maximum Data Value
        /// </summary>
        public object Maximum
        {
            get {return m_Maximum;}
            set
            {
                m_Maximum = Double.Parse(value.ToString());
                CorrectWindowMinMax();
            }
        }
        #endregion

        #region WindowScaleScroll
        /// <summary>
        /// Gets or sets the minumum value of the window
        /// </summary>
        public object WindowMinimum
        {
            get
            {
                return m_WindowMinimum;
            }
            set
            {
                // Scroll and scale are derived from the window here. Setting only one end of the
                // window resizes it and changes the scale.
                m_WindowMinimum = Double.Parse(value.ToString());
                CorrectScrollScale();
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the window
        /// </summary>
        public object WindowMaximum
        {
            get
            {
                return m_WindowMaximum;
            }
            set
            {

                m_WindowMaximum = Double.Parse(value.ToString());
                CorrectScrollScale();
            }
        }

        /// <summary>
        /// Gets or sets the interval size of the window
        /// </summary>
        public object WindowInterval
        {
            get
            {
                return m_WindowInterval;
            }
            set
            {
                m_WindowInterval = Double.Parse(value.ToString());

                // Only this setter caps the interval. The percentage and count members below
                // assign m_WindowInterval without the cap.
                if (m_WindowInterval>(double)WindowRange) m_WindowInterval = (double)WindowRange; 
            }
        }

        /// <summary>
        /// Gets the range of the values of the window
        /// </summary>
        public object WindowRange
        {    
            get
            {
                return m_WindowMaximum-m_WindowMinimum;
            }
        }
        /// <summary>
        /// Gets the range of the values of all data
        /// </summary>
        public object TotalRange
        {
           get
            {
                return m_Maximum-m_Minimum;
            }
        }

        /// <summary>
        /// Percentage value
        /// </summary>
        public double IntervalPercentageWindow
        {
            get
            {
                return (m_WindowInterval*100.0f)/((double)WindowRange);
            }
            set
            {
                m_WindowInterval = ((value*((double)WindowRange))/100.0f);
            }
        }

        /// <summary>
        /// Percentage value
        /// </summary>
        public double IntervalPercentageTotal
        {
            get
            {
                return (m_WindowInterval*100.0f)/((double)TotalRange);
            }
            set
            {
                m_WindowInterval = ((value*((double)TotalRange))/100.0f);
            }
        }

        /// <summary>
        /// Sets the number of intervals within the WindowMinimum - WindowMaximum range
        /// </summary>
        /// <param name="n">number of iterating values within the WindowMinimum - WindowMaximum range</param>
        public void IntervalCountWindow(int n)
        {
            // The division is done in double, so n of 0 gives Infinity (or NaN for an empty
            // window) instead of throwing.
            m_WindowInterval = (double)WindowRange/n;
        }

        /// <summary>
        /// Sets the number of intervals within the Minimum - Maximum range
        /// </summary>
        /// <param name="n">number of iterating values within the Minimum - Maximum range</param>
        public void IntervalCountTotal(int n)
        {
            m_WindowInterval = (double)TotalRange/n;
        }
        
        /// <summary>
        /// Sets the WindowInterval based upon the desired totalWidth and itemWidth measurements
        /// </summary>
        /// <param name="totalWidth">The totalWidth measurement</param>
        /// <param name="itemWidth">The itemWidth measurement</param>
        public void IntervalFit (double totalWidth,double itemWidth)
        {
            // Example: TotalRange 100, itemWidth 20, totalWidth 400 gives an interval of 5. The
            // value goes through the capping setter.
            WindowInterval = ((double)TotalRange*itemWidth)/totalWidth;
        }

        // The following two function correct each other when any bound value is changed.
        // The idea behind this is that the window region (when scale<1.0) will roam around
        // from left to right at a rate proportional depending upon its current size. Here
        // we are using this in relation to a normalized TotalRange. The scale is the ratio of
        // the WindowRange to the TotalRange, and the scroll (0-1) spans the part of the
        // TotalRange that is not covered by the window.
        private void CorrectScrollScale()
        {
            // Example: data 0..100, window 20..70 gives scale 0.5 and scroll 20/(0.5*100) = 0.4.
            // CorrectWindowMinMax turns these back into 20..70.
            m_Scale = ((double)WindowRange)/((double)TotalRange);
            // At scale 1 the window covers everything and the denominator would be 0, so scroll is
            // set to 0.
            m_Scroll = (m_Scale == 1.0f) ? 0.0f : (m_WindowMinimum-m_Minimum)/((1.0f-m_Scale)*((double)TotalRange));
        }

        // this automatically corrects them upon any of the four bound values changing

        /// <summary>
        /// Protected function that updates the window bounds upon changes
        /// </summary>
        protected void CorrectWindowMinMax()
        {	
            // Example: data 0..100, scroll 0.4, scale 0.5 gives a window minimum of 0 +
            // 0.4*0.5*100 = 20 and a maximum of 20 + 50 = 70.
            m_WindowMinimum = m_Minimum + (m_Scroll * (1.0f-m_Scale)*(((double)TotalRange)));
            m_WindowMaximum = m_WindowMinimum + (m_Scale*(((double)TotalRange)));
        }

        #endregion // Window
        

		#region Map		
        /// <summary>
        /// Maps the input d_i to some displaying value
        /// </summary>
        /// <param name="d_i">the input data point</param>
        /// <returns>the mapped coordinate value</returns>
        public double Map (object d_i)
        {		
			double d_d=double.Parse(d_i.ToString());
            double result=this.m_WindowMinimum;

            // Every RulerType except Logarithmic maps linearly.
            if (RulerType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic)
            {
                result = logmap(d_d);
            }
            else
            {
                result = linear(d_d);
            }
            return result;
		}

        /// <summary>
        /// Inverse maps a value based on the mapping function,linear or logorithmic
        /// </summary>
        /// <param name="d_i">the value between some measuring bounds</param>
        /// <returns>the actual data value</returns>
        public object MapInverse(double d_i)
        {
			object result;
		
            if (RulerType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic)
            {
                result = logmapInverse(d_i);
            }
            else
            {
                result = linearInverse(d_i);
            }
			
            return result;
		}
        
        /// <summary>
        /// Inverse maps a given value using the linear mapping function
        /// </summary>
        /// <param name="m_i">value between the window maximum and window minimum</param>
        /// <returns>data value</returns>
        private double linearInverse(double m_i)
        {
            // Example: map 0..400, window 20..70, m_i 200 gives 20 + 200*50/400 = 45, the inverse
            // of linear.
            return this.m_WindowMinimum + (m_i - MapMinimum)*((double)WindowRange)/MapRange;
        }

        /// <summary>
        /// Inverse maps a given value using the logarithmic mapping function
        /// </summary>
        /// <param name="d_i">value between the window maximum and window minimum</param>
        /// <returns></returns>
        private double logmapInverse (double d_i) 
        {
            // For a positive LogBase the result is always positive, so the sign that logmap
            // discards is not recovered.
            return Math.Pow(LogBase, Exponent_min + (d_i - MapMinimum) * Exponent_Range / MapRange);
		}

        /// <summary>
        /// Linear data mapping for input
        /// </summary>
        /// <param name="d_i">data input</param>
        /// <returns>mapped value</returns>
        private double linear(double d_i) 
        {
			// Example: map 0..400, window 20..70, d_i 45 gives 400*25/50 = 200. The log mapping
			// below ignores the window and uses the exponent range instead.
			return MapMinimum+(MapRange*(d_i-m_WindowMinimum)/((double)WindowRange));
		}

        /// <summary>
        /// Logorithmic mapping function
        /// </summary>
        /// <param name="d_i">data input</param>
        /// <returns>logorithmically mapped value</returns>
        private double logmap (double d_i) 
        {
            // Zero is given exponent 1, so it maps to the same place as LogBase itself. Negative
            // values map like their absolute values.
            double d_j = (d_i == 0.0) ? 1.0f : Math.Log(Math.Abs(d_i),LogBase);
            // Example: base 10, exponents -1..1, map 0..400: d_i 1 gives 200 and d_i 10 gives 400.
            return this.MapMinimum+(MapRange*( (d_j-Exponent_min)/Exponent_Range));
		}		
        
        #endregion


		#region ItemVisible
        /// <summary>
        /// Gets whether an item is in the boundary of the ruler
        /// </summary>
        /// <param name="d_i">item value</param>
        /// <returns>visible</returns>
        public bool ItemVisible (object d_i) 
        {
            double dbl_i = Double.Parse(d_i.ToString());
            // Both window ends count as visible here, while Contains excludes them.
            return(dbl_i >= this.m_WindowMinimum && dbl_i <= this.m_WindowMaximum);
		}
		#endregion
		
		#region logBase Modifiers-----------------------------------
		public double LogBase
		{
			get{return m_LogBase;}
			set{m_LogBase = value;}
		}
		public double Exponent_min
		{
			get{return m_Exponent_min;}
			set{m_Exponent_min=value;}
		}
		public double Exponent_max
		{
			get{return m_Exponent_max;}
			set{m_Exponent_max=value;}
		}
		public double Exponent_Range
		{
			get{return m_Exponent_max-m_Exponent_min;}
		}
		#endregion

        #region All the Enumerating functions
        /// <summary>
        /// Returns the index with the WindowMinimum
        /// </summary>
        /// <param name="index">the index</param>
        /// <returns>the value</returns>
        private double GetValue(int index) 
        {
			// The value is computed from the index rather than accumulated, so indexes past Count
			// return values beyond WindowMaximum.
			return m_WindowMinimum+m_WindowInterval*index;		
		}

        /// <summary>
        /// Returns the value of the ruler at the current iteration state
        /// </summary>
        public object Current
        {
            get{return GetValue(CurrentIndex);}
        }

        /// <summary>
        /// Increments the iteration state by one.
        /// </summary>
        /// <returns>whether there is a valid iteration state or not</returns>
        public bool MoveNext()
        {
            ++CurrentIndex;

            // A zero or negative interval yields only WindowMinimum, which stops an endless loop.
            // The last step can be lost to floating-point rounding.
            return (m_WindowMinimum+m_WindowInterval*CurrentIndex <= m_WindowMaximum) && (CurrentIndex == 0 || m_WindowInterval > 0);
        }

        /// <summary>
        /// Sets the iteration state to the very beginning
        /// </summary>
        public void Reset()
        {
            CurrentIndex = -1; // before the first value: MoveNext moves onto WindowMinimum
        }

        /// <summary>
        /// Gets the amount of iterations within the range of the ruler
        /// </summary>
        public int Count
        {
            get
            {
                // Truncated step count, not counting the start. Example: 0..100 with interval 25
                // gives Count 4, while enumeration yields 5 values.
                return (int)Math.Abs((m_WindowMaximum-m_WindowMinimum)/m_WindowInterval);
            }
        }

        /// <summary>
        /// An object used for synchronization
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// Gets whether this object is thread safe
        /// </summary>
        /// <value>false</value>
        public bool IsSynchronized
        {
            get{return false;}
        }

        /// <summary>
        /// Not Yet Implemented
        /// </summary>
        /// <param name="ar">array to be copied to</param>
        /// <param name="index">index to copy to</param>
        public void CopyTo(Array ar,int index)
        {
        }

        /// <summary>
        /// Gets the enumerator object 
        /// </summary>
        /// <returns>enumerator</returns>
        public IEnumerator GetEnumerator()
        {
            // Returns this instance after resetting it, so nested or parallel foreach loops over
            // one ruler interfere.
            Reset();
            return this;
        }

        /// <summary>
        /// Gets whether the length of this iterative class is fixed or not
        /// </summary>
        public bool IsFixedSize
        {
            get {return false;}
        }

        /// <summary>
        /// Gets whether this class is read only
        /// </summary>
        public bool IsReadOnly
        {
            get {return true;}
        }
        /// <summary>
        /// Indexing definition of the class.
        /// </summary>
        public object this[int index]
        {
            get
            {
                return GetValue(index);
            }
            set
            {
                // Assignments are ignored, consistent with IsReadOnly.
                return ;
            }
        }
        #endregion

        #region list Modifiers
        
        /// <summary>
        /// Resets all the scroll, scale, min, max, window min, window max, window interval
        /// to their respective default values
        /// </summary>
        public void Clear()
        {
            m_WindowMaximum = m_Maximum;
            m_WindowMinimum = m_Minimum;

            // The interval is the whole window, so enumeration yields only the window minimum and
            // maximum.
            m_WindowInterval = m_WindowMaximum-m_WindowMinimum;

            m_Scale = 1.0f;
            m_Scroll = 0.0f;
        }

        /// <summary>
        /// Gets whether the value lies inside the window
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>If the item is less than the window max and greater than the window min, true</returns>
        public bool Contains(object obj)
        {
			double d=double.Parse(obj.ToString());
			// The window bounds themselves are not contained, unlike ItemVisible.
			return (m_WindowMaximum>d && m_WindowMinimum<d);
		}

        /// <summary>
        /// Gets the index of the specified value
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>the index of the specified value</returns>
        public int IndexOf(object obj)
        {
			double d=double.Parse(obj.ToString());
			// Rounds to the nearest step and is not limited to 0..Count.
			return (int)Math.Round((d-m_WindowMinimum)/m_WindowInterval);
		}

        /// <summary>
        /// If the supplied value lies outside the current min or max,
        /// the bounds will be extended to include that value
        /// </summary>
        /// <param name="index">index not used </param>
        /// <param name="obj">value to be inserted</param>
        public void Insert(int index,object obj)
        {
            double val = double.Parse(obj.ToString());
            // Only widens the bounds, via the properties, so the window is rebuilt with the
            // current scroll and scale. The index is ignored.
            if (val>m_Maximum) Maximum = val;
            if (val<m_Minimum) Minimum = val;
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        /// <param name="obj">object</param>
        public void Remove(object obj)
        {
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        /// <param name="pos">position</param>
        public void RemoveAt(int pos)
        {
        }

        /// <summary>
        /// Adds the value.
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>inserted value</returns>
        public int Add(object obj)
        {
            Insert(0,obj);
            // Returns the value's step index after any widening, not a list position.
            return IndexOf(obj);
        }
        #endregion
    }
}
