/*
 * Binds a string naming a police area to an image button: the value is parsed into PoliceAreaEnum
 * and, for London only, the button's image is swapped, while any other area leaves the current
 * image in place.
 */
using System;

using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.UI.Droid.Bindings
{
    public class PoliceAreaHateSplashBinding : MvxAndroidTargetBinding
    {
        readonly ImageButton imageButton;

        public PoliceAreaHateSplashBinding(ImageButton imageButton)
            : base(imageButton)
        {
            this.imageButton = imageButton;
        }

        protected override void SetValueImpl(object target, object value)
        {
            String policeAreaName = (String)value;

            // Enum.Parse is case-sensitive here and throws on null or on a name with no matching
            // member, so "London" sets the image while "london" throws ArgumentException.
            PoliceAreaEnum policeArea = (PoliceAreaEnum)Enum.Parse(typeof(PoliceAreaEnum), policeAreaName);

            if (policeArea == PoliceAreaEnum.London)
            {
                this.imageButton.SetImageResource(Resource.Drawable.london_otherimage);
            }
        }
        public override Type TargetType
        {
            get { return typeof(String); }
        }

        public override Cirrious.MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get { return Cirrious.MvvmCross.Binding.MvxBindingMode.TwoWay; }
        }
    }
}
