using System;
using System.Globalization;
using System.Windows.Forms;

namespace ElteNo
{
    public partial class ModelControlSlider : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
    {
        // Member variables
        protected double minValue;
        protected double maxValue;
        protected double factor;
        protected double offset;
        protected double value;

        protected string unit = "";                 // current unit
        protected double unitFactor = 1;            // factor to multiply current value with while gettin unit value
        // Callback function to the setting control
        protected ModelSliderChanged changeCallback;

        protected EventHandler sliderChanged;
        protected ScrollEventHandler sliderScroll;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="_name">Name of the slider</param>
        /// <param name="_minValue">Minimum Value of the slider</param>
        /// <param name="_maxValue">Maximum Value of the slider</param>
        public ModelControlSlider(string _name, double _minValue, double _maxValue,
                                  ModelSliderChanged _changeCallback)
        {
            InitializeComponent();

            sliderName.Text = _name;
            // Find minimum Value in _minvalue _mavalue
            if (_minValue < _maxValue)
            {
                // Arguments may come in either order; after this block minValue <= maxValue always
                // holds, which the percent and range checks below rely on.
                minValue = _minValue;
                maxValue = _maxValue;
            }
            else
            {
                minValue = _maxValue;
                maxValue = _minValue;
            }

            // callback interface
            changeCallback = _changeCallback;

            // Set up slider
            double d = (maxValue - minValue);
            // Slider position v (0..40) maps to value = v * factor + offset; e.g. range 20..100
            // gives factor 2, so position 10 is 40. When min equals max, factor is 0 and
            // value2Slider falls back to slider.Minimum.
            factor = (d) / 40;                // We only have 40 steps in the slider
            offset = minValue;

            slider.EnableScrollWheel = false;
            slider.Maximum = 40;
            slider.Minimum = 0;
            sliderChanged = slider_ValueChanged;
            // ValueCommit reports a finished change and ValueChanged reports scrolling; both push
            // the new value to the callback.
            slider.ValueCommit += sliderChanged;
            sliderScroll = slider_Scroll;
            slider.ValueChanged += sliderScroll;
            slider.GetValueCallback = slider_GetValue;
            slider.SetValueCallback = slider_SetValue;
        }

        // Value committed by slider
        private void slider_ValueChanged(object sender, EventArgs e)
        {
            // While the slider holds mouse capture (thumb being dragged) no value is taken; the
            // committed value is taken once capture is released.
            if (!slider.Capture)
            {
                value = slider2Value(slider.Value);
                changeCallback.Invoke(value);
            }
        }
        
        private string slider_GetValue()
        {
            if (isDefaultUnit())
            {
                // A zero-width range would divide by zero in the percent formula, so an empty
                // string is shown instead.
                if ((float)maxValue - minValue <= 0)
                    return "";
                
                // Percent of the range, not of the raw value; e.g. range 20..100 with value 60
                // shows "50".
                double percent = 100 * (value - minValue) / (maxValue - minValue);
                return percent.ToString("F0");
            }

            double unitvalue = value * unitFactor;
            // Decimals shrink as magnitude grows, so roughly four significant digits show; e.g.
            // 123.456 shows "123.5" and 1.23456 shows "1.235".
            if (unitvalue >= 999.5)
            {
                return unitvalue.ToString("F0");
            }
            else if (unitvalue >= 99.95)
            {
                return unitvalue.ToString("F1");
            }
            else if (unitvalue >= 9.995)
            {
                return unitvalue.ToString("F2");
            }
            else
            {
                return unitvalue.ToString("F3");
            }
        }

        private double slider2Value(int sliderValue)
        {
            return ((double)(sliderValue) * factor + offset);
        }

        public void newSliderValue(double _newValue)
        {
            value = _newValue;
            int v = value2Slider(value);

            // Update slider at setting, but not retrigger event again.
            slider.ValueCommit -= sliderChanged;
            slider.Value = v;
            slider.ValueCommit += sliderChanged;
        }
        
        private int slider_SetValue(string sliderText)
        {
            double newValue;
            if (isDefaultUnit())
            {
                int percent = (int)Math.Round(System.Convert.ToDouble(sliderText));

                if (percent < 0 || percent > 100)
                    throw new Exception();

                // e.g. "25" on range 20..100 gives 20 + 25 * 80 / 100 = 40.
                newValue = minValue + percent * (maxValue - minValue) / 100;
            }
            else
            {
                // Typed text is in display units, so dividing by unitFactor turns it back into
                // model units before the range check.
                newValue = System.Convert.ToDouble(sliderText) / unitFactor;

                if (newValue < minValue || newValue > maxValue)
                {
                    throw new Exception();
                }
            }

            // Value is within range; do not set value before this.
            value = newValue;
            changeCallback(value);
            return value2Slider(value);
        }

        private int value2Slider(double _value)
        {
            if (factor != 0)
            {
                // Rounds to the nearest of the 40 steps, so a value between steps lands on the
                // closest position.
                return (int)Math.Round((_value - offset) / factor);
            }
            return slider.Minimum;
        }

        private void slider_Scroll(object sender, ScrollEventArgs e)
        {
            if (!slider.Capture)
            {
                value = slider.Value * factor + offset;
                changeCallback(value);
            }
        }

        /// <summary>
        /// Name of the slider
        /// </summary>
        public virtual string SliderName
        {
            set { sliderName.Text = value; }
            get { return sliderName.Text; }
        }

        /// <summary>
        /// sets the unit for the show value. using the unit set to the current value when updating
        /// </summary>
        public string Unit
        {
            // A null, empty or percent-symbol unit switches display and input back to percent of
            // range.
            set { unit = value; SetSliderUnit();  }
        }

        /// <summary>
        /// sets a factor to multiple the displayed value with. This value is multipled with the number whilt getting the unit value - mainly for kg -> pounds 
        /// </summary>
        public double UnitFactor
        {
            // Only the display is redrawn; the stored value keeps model units and is multiplied by
            // this factor whenever it is shown.
            set { unitFactor = value; slider.Refresh();  }
        }

        // is there a unit defined
        private bool isDefaultUnit()
        {
            return (String.IsNullOrEmpty(unit) || unit == NumberFormatInfo.CurrentInfo.PercentSymbol);
        }

        /*
         * For a more standardized "look'n'feel" we allow the application
         * to query the width necessary to write the "unit" string of _ALL_
         * sliders.
         */
        public int GetRequiredUnitWidth()
        {
            return slider.GetRequiredUnitWidth();
        }

        /*
         * For a more standardized "look'n'feel" we allow the application
         * to set the width of the required "unit" string for _ALL_ sliders
         */
        public void ForceUnitWidth(int width)
        {
            slider.ForceUnitWidth(width);
            slider.Refresh();
        }

        private void SetSliderUnit()
        {
            slider.Unit = this.isDefaultUnit() ? NumberFormatInfo.CurrentInfo.PercentSymbol : unit;
        }
    } // class ModelControlSlider
} // namespace ElteNo
