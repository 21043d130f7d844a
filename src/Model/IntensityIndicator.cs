/*
 * Two bindable indicator models each hold a lower and upper limit, derive a range from them, and
 * set a display label from a value; SpecRangeIndicator also sets a colour. Every property setter
 * stores its value and raises PropertyChanged with the property's name, even when the value is
 * unchanged, so bound views refresh. Callers should call updateRange after changing the limits and
 * before the update-by-value method, because the label is cleared whenever Range is zero.
 */
using System;
using System.ComponentModel;

namespace WvvmDemo.Model
{
    public class SpecRangeIndicator : INotifyPropertyChanged
    {
        string _label, _color;
        double _upperLimit, _lowerLimit, _range, _target;

        public string Label { get { return _label; }
            set { _label = value;
                OnPropertyChanged("Label");
            }
        }
        public string Color { get { return _color; }
            set { _color = value;
                OnPropertyChanged("Color");

            }
        }
        public double UpperLimit { get { return _upperLimit; }
            set { _upperLimit = value;
                OnPropertyChanged("UpperLimit");
            }
        }
        public double LowerLimit { get { return _lowerLimit; }
            set { _lowerLimit = value;
                OnPropertyChanged("LowerLimit");

            }
        }
        public double Range { get { return _range; }
            set { _range = value;
                OnPropertyChanged("Range");
            }
        }
        public double Target { get { return _target; }
            set { _target = value;
                OnPropertyChanged("Target");
            }
        }

        /// <summary>
        /// Both limits are exclusive: with LowerLimit 10 and UpperLimit 20, a value of 15 is within
        /// specs but 20 or 10 is outside. Color is an ARGB hex string. Range is only as current as
        /// the last updateRange call.
        /// </summary>
        public void updateColorAndLabelByValue(double Value)
        {
            if(Value<UpperLimit && Value > LowerLimit)
            {
                Color = "#FF1BAE22";
                Label = "           Intensity within Specs";
            }
            else
            {
                Color = "#FFAC1919";
                Label = "           Intensity outside Specs";
            }
            // A zero Range comes from equal limits, reversed limits, or updateRange never having
            // run, since the field starts at 0. The colour set above is kept; only the label is
            // blanked.
            if(Range == 0)
            {
                Label = "";
            }
        }
        /// <summary>
        /// Reversed limits yield 0 instead of a negative span: lower 30 and upper 20 give 0, while
        /// lower 20 and upper 30 give 10.
        /// </summary>
        public void updateRange()
        {
            if (LowerLimit > UpperLimit)
            {
                Range = 0;
                return;
            }
            Range = UpperLimit - LowerLimit;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers receive this object as sender, and the name passed must match the property's
        /// name for bindings to pick up the change.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // Raise the PropertyChanged event, passing the name of the property whose value has changed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }

    /// <summary>
    /// Keeps the same limit and range bookkeeping as SpecRangeIndicator, but has no colour and does
    /// not test a value against the limits.
    /// </summary>
    public class TenPercentRangeIndicator : INotifyPropertyChanged
    {
        string _label, _color;
        double _upperLimit, _lowerLimit, _range;

        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                OnPropertyChanged("Label");
            }
        }
        public string Color
        {
            get { return _color; }
            set
            {
                _color = value;
                OnPropertyChanged("Color");

            }
        }
        public double UpperLimit
        {
            get { return _upperLimit; }
            set
            {
                _upperLimit = value;
                OnPropertyChanged("UpperLimit");
            }
        }
        public double LowerLimit
        {
            get { return _lowerLimit; }
            set
            {
                _lowerLimit = value;
                OnPropertyChanged("LowerLimit");

            }
        }
        public double Range
        {
            get { return _range; }
            set
            {
                _range = value;
                OnPropertyChanged("Range");
            }
        }

        /// <summary>
        /// Uses the same rule as SpecRangeIndicator.updateRange, so reversed limits give a Range of
        /// 0.
        /// </summary>
        public void updateRange()
        {
            if (LowerLimit > UpperLimit)
            {
                Range = 0;
                return;
            }
            Range = UpperLimit - LowerLimit;
        }

        /// <summary>
        /// Value is not read: the label is fixed text, cleared when Range is 0, so only
        /// updateRange's result decides what is shown.
        /// </summary>
        public void updateLabelByValue(double Value)
        {
            Label = "    10%";
            if (Range == 0)
            {
                Label = "";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Raise the PropertyChanged event, passing the name of the property whose value has changed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
