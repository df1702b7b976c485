/*
 * A button tied to an object, with a caption and an on/off state that views can watch. Setting
 * Caption or IsOn stores the value and raises PropertyChanged with that property's name, even when
 * the value is unchanged. The constructor sets both without raising anything.
 */
using System.ComponentModel;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons;

namespace Brarovo.Front.Model
{
    public class ButtonModel<TObj> : IButtonModel<TObj>
    {
        private string caption;
        private bool isOn;

        public ButtonModel(TObj obj, string caption, bool isOn)
        {
            Object = obj;
            this.caption = caption;
            this.isOn = isOn;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TObj Object { get; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Caption)));
            }
        }

        public bool IsOn
        {
            get { return isOn; }
            set
            {
                isOn = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsOn)));
            }
        }
    }
}
