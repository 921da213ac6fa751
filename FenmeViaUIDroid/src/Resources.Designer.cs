#pragma warning disable 1591

namespace FenmeVia.UI.Droid {
    
    
    /// <summary>
    ///  Auto-generated class containing references to Android resources  This class can be written to by the build process.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        public static void UpdateIdValues() {
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxBind = global::FenmeVia.UI.Droid.Resource.Attribute.MvxBind;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxDropDownItemTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxDropDownItemTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxGroupItemTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxGroupItemTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxItemTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxItemTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxLang = global::FenmeVia.UI.Droid.Resource.Attribute.MvxLang;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxSource = global::FenmeVia.UI.Droid.Resource.Attribute.MvxSource;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Attribute.MvxTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Id.MvvmCrossTagId = global::FenmeVia.UI.Droid.Resource.Id.MvvmCrossTagId;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Id.MvxBindingTagUnique = global::FenmeVia.UI.Droid.Resource.Id.MvxBindingTagUnique;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding = global::FenmeVia.UI.Droid.Resource.Styleable.MvxBinding;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding_MvxBind = global::FenmeVia.UI.Droid.Resource.Styleable.MvxBinding_MvxBind;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding_MvxLang = global::FenmeVia.UI.Droid.Resource.Styleable.MvxBinding_MvxLang;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxControl = global::FenmeVia.UI.Droid.Resource.Styleable.MvxControl;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxControl_MvxTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxControl_MvxTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxExpandableListView = global::FenmeVia.UI.Droid.Resource.Styleable.MvxExpandableListView;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxImageView = global::FenmeVia.UI.Droid.Resource.Styleable.MvxImageView;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxImageView_MvxSource = global::FenmeVia.UI.Droid.Resource.Styleable.MvxImageView_MvxSource;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxListView = global::FenmeVia.UI.Droid.Resource.Styleable.MvxListView;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
            global::Cirrious.MvvmCross.Binding.Droid.Resource.Styleable.MvxListView_MvxItemTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxListView_MvxItemTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxBind = global::FenmeVia.UI.Droid.Resource.Attribute.MvxBind;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxDropDownItemTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxDropDownItemTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxGroupItemTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxGroupItemTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxItemTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxItemTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxLang = global::FenmeVia.UI.Droid.Resource.Attribute.MvxLang;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxSource = global::FenmeVia.UI.Droid.Resource.Attribute.MvxSource;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Attribute.MvxTemplate = global::FenmeVia.UI.Droid.Resource.Attribute.MvxTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Id.MvvmCrossTagId = global::FenmeVia.UI.Droid.Resource.Id.MvvmCrossTagId;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Id.MvxBindingTagUnique = global::FenmeVia.UI.Droid.Resource.Id.MvxBindingTagUnique;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.String.ApplicationName = global::FenmeVia.UI.Droid.Resource.String.ApplicationName;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.String.Hello = global::FenmeVia.UI.Droid.Resource.String.Hello;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxBinding = global::FenmeVia.UI.Droid.Resource.Styleable.MvxBinding;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxBinding_MvxBind = global::FenmeVia.UI.Droid.Resource.Styleable.MvxBinding_MvxBind;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxBinding_MvxLang = global::FenmeVia.UI.Droid.Resource.Styleable.MvxBinding_MvxLang;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxControl = global::FenmeVia.UI.Droid.Resource.Styleable.MvxControl;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxControl_MvxTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxControl_MvxTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxExpandableListView = global::FenmeVia.UI.Droid.Resource.Styleable.MvxExpandableListView;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxImageView = global::FenmeVia.UI.Droid.Resource.Styleable.MvxImageView;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxImageView_MvxSource = global::FenmeVia.UI.Droid.Resource.Styleable.MvxImageView_MvxSource;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxListView = global::FenmeVia.UI.Droid.Resource.Styleable.MvxListView;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
            global::Cirrious.MvvmCross.Droid.FullFragging.Resource.Styleable.MvxListView_MvxItemTemplate = global::FenmeVia.UI.Droid.Resource.Styleable.MvxListView_MvxItemTemplate;
        }
        
        public partial class Array {
            
            // aapt resource value: 0x7f080001
            public const int countrycodes = 2131230721;
            
            // aapt resource value: 0x7f080000
            public const int countrynames = 2131230720;
            
            static Array() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Array() {
            }
        }
        
        public partial class Attribute {
            
            // aapt resource value: 0x7f010013
            public const int MvxBind = 2130771987;
            
            // aapt resource value: 0x7f010017
            public const int MvxDropDownItemTemplate = 2130771991;
            
            // aapt resource value: 0x7f010018
            public const int MvxGroupItemTemplate = 2130771992;
            
            // aapt resource value: 0x7f010016
            public const int MvxItemTemplate = 2130771990;
            
            // aapt resource value: 0x7f010014
            public const int MvxLang = 2130771988;
            
            // aapt resource value: 0x7f010019
            public const int MvxSource = 2130771993;
            
            // aapt resource value: 0x7f010015
            public const int MvxTemplate = 2130771989;
            
            // aapt resource value: 0x7f010001
            public const int cameraBearing = 2130771969;
            
            // aapt resource value: 0x7f010002
            public const int cameraTargetLat = 2130771970;
            
            // aapt resource value: 0x7f010003
            public const int cameraTargetLng = 2130771971;
            
            // aapt resource value: 0x7f010004
            public const int cameraTilt = 2130771972;
            
            // aapt resource value: 0x7f010005
            public const int cameraZoom = 2130771973;
            
            // aapt resource value: 0x7f010012
            public const int circleCrop = 2130771986;
            
            // aapt resource value: 0x7f010011
            public const int imageAspectRatio = 2130771985;
            
            // aapt resource value: 0x7f010010
            public const int imageAspectRatioAdjust = 2130771984;
            
            // aapt resource value: 0x7f010006
            public const int liteMode = 2130771974;
            
            // aapt resource value: 0x7f010000
            public const int mapType = 2130771968;
            
            // aapt resource value: 0x7f010007
            public const int uiCompass = 2130771975;
            
            // aapt resource value: 0x7f01000f
            public const int uiMapToolbar = 2130771983;
            
            // aapt resource value: 0x7f010008
            public const int uiRotateGestures = 2130771976;
            
            // aapt resource value: 0x7f010009
            public const int uiScrollGestures = 2130771977;
            
            // aapt resource value: 0x7f01000a
            public const int uiTiltGestures = 2130771978;
            
            // aapt resource value: 0x7f01000b
            public const int uiZoomControls = 2130771979;
            
            // aapt resource value: 0x7f01000c
            public const int uiZoomGestures = 2130771980;
            
            // aapt resource value: 0x7f01000d
            public const int useViewLifecycle = 2130771981;
            
            // aapt resource value: 0x7f01000e
            public const int zOrderOnTop = 2130771982;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public partial class Color {
            
            // aapt resource value: 0x7f050014
            public const int accountheading = 2131034132;
            
            // aapt resource value: 0x7f050010
            public const int background = 2131034128;
            
            // aapt resource value: 0x7f05000b
            public const int black = 2131034123;
            
            // aapt resource value: 0x7f050015
            public const int buttonpanel = 2131034133;
            
            // aapt resource value: 0x7f050011
            public const int capture = 2131034129;
            
            // aapt resource value: 0x7f050009
            public const int common_action_bar_splitter = 2131034121;
            
            // aapt resource value: 0x7f050000
            public const int common_signin_btn_dark_text_default = 2131034112;
            
            // aapt resource value: 0x7f050002
            public const int common_signin_btn_dark_text_disabled = 2131034114;
            
            // aapt resource value: 0x7f050003
            public const int common_signin_btn_dark_text_focused = 2131034115;
            
            // aapt resource value: 0x7f050001
            public const int common_signin_btn_dark_text_pressed = 2131034113;
            
            // aapt resource value: 0x7f050008
            public const int common_signin_btn_default_background = 2131034120;
            
            // aapt resource value: 0x7f050004
            public const int common_signin_btn_light_text_default = 2131034116;
            
            // aapt resource value: 0x7f050006
            public const int common_signin_btn_light_text_disabled = 2131034118;
            
            // aapt resource value: 0x7f050007
            public const int common_signin_btn_light_text_focused = 2131034119;
            
            // aapt resource value: 0x7f050005
            public const int common_signin_btn_light_text_pressed = 2131034117;
            
            // aapt resource value: 0x7f050016
            public const int common_signin_btn_text_dark = 2131034134;
            
            // aapt resource value: 0x7f050017
            public const int common_signin_btn_text_light = 2131034135;
            
            // aapt resource value: 0x7f05000c
            public const int darkGrey = 2131034124;
            
            // aapt resource value: 0x7f050012
            public const int describe = 2131034130;
            
            // aapt resource value: 0x7f05000e
            public const int mainEditText = 2131034126;
            
            // aapt resource value: 0x7f05000d
            public const int mainText = 2131034125;
            
            // aapt resource value: 0x7f050013
            public const int report = 2131034131;
            
            // aapt resource value: 0x7f05000a
            public const int transparent = 2131034122;
            
            // aapt resource value: 0x7f05000f
            public const int white = 2131034127;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int aboutTopRight = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int AudioFile = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int BarBlue = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int BarBluePressable = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int BarBluePressed = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int BarGreen = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int BarGreenPressable = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int BarGreenPressed = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int BarLightGrey = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int BarLightGreyPressable = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int BarLightGreyPressed = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int ButtonBlue = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int ButtonBluePressable = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int ButtonBluePressed = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int ButtonDarkGrey = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int ButtonDarkGreyPressable = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int ButtonDarkGreyPressed = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int ButtonGreen = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int ButtonGreenPressable = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int ButtonGreenPressed = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int ButtonLightGrey = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int ButtonLightGreyPressable = 2130837525;
            
            // aapt resource value: 0x7f020016
            public const int ButtonLightGreyPressed = 2130837526;
            
            // aapt resource value: 0x7f020017
            public const int ButtonOrange = 2130837527;
            
            // aapt resource value: 0x7f020018
            public const int ButtonOrangePressable = 2130837528;
            
            // aapt resource value: 0x7f020019
            public const int ButtonOrangePressed = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public const int ButtonRed = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public const int ButtonRedPressable = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public const int ButtonRedPressed = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public const int Capture_Audio_Meter_Transparents = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public const int common_full_open_on_phone = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public const int common_ic_googleplayservices = 2130837535;
            
            // aapt resource value: 0x7f020020
            public const int common_signin_btn_icon_dark = 2130837536;
            
            // aapt resource value: 0x7f020021
            public const int common_signin_btn_icon_disabled_dark = 2130837537;
            
            // aapt resource value: 0x7f020022
            public const int common_signin_btn_icon_disabled_focus_dark = 2130837538;
            
            // aapt resource value: 0x7f020023
            public const int common_signin_btn_icon_disabled_focus_light = 2130837539;
            
            // aapt resource value: 0x7f020024
            public const int common_signin_btn_icon_disabled_light = 2130837540;
            
            // aapt resource value: 0x7f020025
            public const int common_signin_btn_icon_focus_dark = 2130837541;
            
            // aapt resource value: 0x7f020026
            public const int common_signin_btn_icon_focus_light = 2130837542;
            
            // aapt resource value: 0x7f020027
            public const int common_signin_btn_icon_light = 2130837543;
            
            // aapt resource value: 0x7f020028
            public const int common_signin_btn_icon_normal_dark = 2130837544;
            
            // aapt resource value: 0x7f020029
            public const int common_signin_btn_icon_normal_light = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public const int common_signin_btn_icon_pressed_dark = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public const int common_signin_btn_icon_pressed_light = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public const int common_signin_btn_text_dark = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public const int common_signin_btn_text_disabled_dark = 2130837549;
            
            // aapt resource value: 0x7f02002e
            public const int common_signin_btn_text_disabled_focus_dark = 2130837550;
            
            // aapt resource value: 0x7f02002f
            public const int common_signin_btn_text_disabled_focus_light = 2130837551;
            
            // aapt resource value: 0x7f020030
            public const int common_signin_btn_text_disabled_light = 2130837552;
            
            // aapt resource value: 0x7f020031
            public const int common_signin_btn_text_focus_dark = 2130837553;
            
            // aapt resource value: 0x7f020032
            public const int common_signin_btn_text_focus_light = 2130837554;
            
            // aapt resource value: 0x7f020033
            public const int common_signin_btn_text_light = 2130837555;
            
            // aapt resource value: 0x7f020034
            public const int common_signin_btn_text_normal_dark = 2130837556;
            
            // aapt resource value: 0x7f020035
            public const int common_signin_btn_text_normal_light = 2130837557;
            
            // aapt resource value: 0x7f020036
            public const int common_signin_btn_text_pressed_dark = 2130837558;
            
            // aapt resource value: 0x7f020037
            public const int common_signin_btn_text_pressed_light = 2130837559;
            
            // aapt resource value: 0x7f020038
            public const int HateCrimeSplashLondon = 2130837560;
            
            // aapt resource value: 0x7f020039
            public const int hatecrimesupportbuttonreport = 2130837561;
            
            // aapt resource value: 0x7f02003a
            public const int HateSplashLondonLogo = 2130837562;
            
            // aapt resource value: 0x7f02003b
            public const int HateSplashLondonTitle = 2130837563;
            
            // aapt resource value: 0x7f02003c
            public const int HateSplashSussexTitle = 2130837564;
            
            // aapt resource value: 0x7f02003d
            public const int ic_plusone_medium_off_client = 2130837565;
            
            // aapt resource value: 0x7f02003e
            public const int ic_plusone_small_off_client = 2130837566;
            
            // aapt resource value: 0x7f02003f
            public const int ic_plusone_standard_off_client = 2130837567;
            
            // aapt resource value: 0x7f020040
            public const int ic_plusone_tall_off_client = 2130837568;
            
            // aapt resource value: 0x7f020041
            public const int Icon = 2130837569;
            
            // aapt resource value: 0x7f020042
            public const int map_pin = 2130837570;
            
            // aapt resource value: 0x7f020043
            public const int monkey = 2130837571;
            
            // aapt resource value: 0x7f020044
            public const int oklarge = 2130837572;
            
            // aapt resource value: 0x7f020045
            public const int oksmall = 2130837573;
            
            // aapt resource value: 0x7f020046
            public const int oksmallclear = 2130837574;
            
            // aapt resource value: 0x7f020047
            public const int panel_image_button = 2130837575;
            
            // aapt resource value: 0x7f020048
            public const int progressBarStyleHorizontal = 2130837576;
            
            // aapt resource value: 0x7f020049
            public const int RecordBackgroundAudio = 2130837577;
            
            // aapt resource value: 0x7f02004a
            public const int RecordButtonAudio = 2130837578;
            
            // aapt resource value: 0x7f02004b
            public const int RecordButtonPhoto = 2130837579;
            
            // aapt resource value: 0x7f02004c
            public const int RecordButtonVideo = 2130837580;
            
            // aapt resource value: 0x7f02004d
            public const int ReportButtonHate = 2130837581;
            
            // aapt resource value: 0x7f02004e
            public const int ReportButtonReport = 2130837582;
            
            // aapt resource value: 0x7f02004f
            public const int ReportButtonSecure = 2130837583;
            
            // aapt resource value: 0x7f020050
            public const int ReviewButtonStatement = 2130837584;
            
            // aapt resource value: 0x7f020051
            public const int ReviewButtonView = 2130837585;
            
            // aapt resource value: 0x7f020052
            public const int Splash = 2130837586;
            
            // aapt resource value: 0x7f020053
            public const int TabCapture = 2130837587;
            
            // aapt resource value: 0x7f020054
            public const int tabCaptureImage = 2130837588;
            
            // aapt resource value: 0x7f020055
            public const int tabCaptureImageSmall = 2130837589;
            
            // aapt resource value: 0x7f020056
            public const int TabDescribe = 2130837590;
            
            // aapt resource value: 0x7f020057
            public const int tabDescribeImage = 2130837591;
            
            // aapt resource value: 0x7f020058
            public const int tabDescribeImageSmall = 2130837592;
            
            // aapt resource value: 0x7f020059
            public const int TabReport = 2130837593;
            
            // aapt resource value: 0x7f02005a
            public const int tabReportImage = 2130837594;
            
            // aapt resource value: 0x7f02005b
            public const int tabReportImageSmall = 2130837595;

            public const int AncStatements = 2130837596;

            public const int capture_icon_242x374_tab = 2130837597;

            public const int describe_icon_242x374_tab = 2130837598;

            public const int freevol = 2130837599;

            public const int ic_red_pin = 2130837600;

            public const int london_otherimage = 2130837601;

            public const int report_icon_242x374_tab = 2130837602;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Id {
            
            // aapt resource value: 0x7f070013
            public const int Account_BottomButtonPanel = 2131165203;
            
            // aapt resource value: 0x7f070015
            public const int Account_Help = 2131165205;
            
            // aapt resource value: 0x7f070017
            public const int AudioPreviewFrame = 2131165207;
            
            // aapt resource value: 0x7f07003a
            public const int AudioStat_BottomButtonPanel = 2131165242;
            
            // aapt resource value: 0x7f07005c
            public const int BasePageLayoutControl = 2131165276;
            
            // aapt resource value: 0x7f070050
            public const int BottomPanel = 2131165264;
            
            // aapt resource value: 0x7f070024
            public const int CameraPreviewFrame = 2131165220;
            
            // aapt resource value: 0x7f070014
            public const int CaptureAudio_BottomButtonPanel = 2131165204;
            
            // aapt resource value: 0x7f070016
            public const int CaptureAudio_StartStopButton = 2131165206;
            
            // aapt resource value: 0x7f07003e
            public const int CaptureContent = 2131165246;
            
            // aapt resource value: 0x7f070020
            public const int CaptureImportPhoto_button = 2131165216;
            
            // aapt resource value: 0x7f070021
            public const int CaptureImportVideo_button = 2131165217;
            
            // aapt resource value: 0x7f070063
            public const int CaptureMain_ImportOtherMedia = 2131165283;
            
            // aapt resource value: 0x7f070061
            public const int CapturePanel_ImportOtherMedia = 2131165281;
            
            // aapt resource value: 0x7f070022
            public const int CapturePhoto_BottomButtonPanel = 2131165218;
            
            // aapt resource value: 0x7f070023
            public const int CapturePhoto_CapturePhotoButton = 2131165219;
            
            // aapt resource value: 0x7f07002c
            public const int CaptureVideo_BottomButtonPanel = 2131165228;
            
            // aapt resource value: 0x7f07003d
            public const int CountriesList = 2131165245;
            
            // aapt resource value: 0x7f070036
            public const int CrimeStat_BottomButtonPanel = 2131165238;
            
            // aapt resource value: 0x7f07003f
            public const int DescribeContent = 2131165247;
            
            // aapt resource value: 0x7f07005d
            public const int DoneButton = 2131165277;
            
            // aapt resource value: 0x7f07003c
            public const int ForgottenPasswordText = 2131165244;
            
            // aapt resource value: 0x7f070051
            public const int HateSplashTitle = 2131165265;
            
            // aapt resource value: 0x7f070062
            public const int LayoutBottomPanel = 2131165282;
            
            // aapt resource value: 0x7f07004c
            public const int LocationHelpText = 2131165260;
            
            // aapt resource value: 0x7f07004b
            public const int LocationSearchText = 2131165259;
            
            // aapt resource value: 0x7f070043
            public const int MapLocation = 2131165251;
            
            // aapt resource value: 0x7f070042
            public const int MapLocationHelpText = 2131165250;
            
            // aapt resource value: 0x7f070041
            public const int MapLocationSearchText = 2131165249;
            
            // aapt resource value: 0x7f07005e
            public const int MediaFrame = 2131165278;
            
            // aapt resource value: 0x7f07000a
            public const int MediaItemTypeView = 2131165194;
            
            // aapt resource value: 0x7f070000
            public const int MvvmCrossTagId = 2131165184;
            
            // aapt resource value: 0x7f070001
            public const int MvxBindingTagUnique = 2131165185;
            
            // aapt resource value: 0x7f070009
            public const int NameTextView = 2131165193;
            
            // aapt resource value: 0x7f07004a
            public const int PageTitleText = 2131165258;
            
            // aapt resource value: 0x7f07003b
            public const int PasswordField = 2131165243;
            
            // aapt resource value: 0x7f070044
            public const int PasswordInputText1 = 2131165252;
            
            // aapt resource value: 0x7f070045
            public const int PasswordInputText2 = 2131165253;
            
            // aapt resource value: 0x7f070034
            public const int PhoneInputText = 2131165236;
            
            // aapt resource value: 0x7f070047
            public const int PickDateButton = 2131165255;
            
            // aapt resource value: 0x7f070048
            public const int PickTimeButton = 2131165256;
            
            // aapt resource value: 0x7f070054
            public const int PoliceIncident_BottomButtonPanel = 2131165268;
            
            // aapt resource value: 0x7f070055
            public const int PolicePickDateButton = 2131165269;
            
            // aapt resource value: 0x7f070056
            public const int PolicePickTimeButton = 2131165270;
            
            // aapt resource value: 0x7f070040
            public const int ReportContent = 2131165248;
            
            // aapt resource value: 0x7f070046
            public const int ReportFile_BottomButtonPanel = 2131165254;
            
            // aapt resource value: 0x7f07000f
            public const int ReportFile_BottomPanel = 2131165199;
            
            // aapt resource value: 0x7f070049
            public const int ReportFile_IncludeMobileNumber = 2131165257;
            
            // aapt resource value: 0x7f07000b
            public const int ReportFile_TopPanel = 2131165195;
            
            // aapt resource value: 0x7f070053
            public const int ReportPolice_BottomButtonPanel = 2131165267;
            
            // aapt resource value: 0x7f070057
            public const int ReportPolice_IncludeMobileNumber = 2131165271;
            
            // aapt resource value: 0x7f070018
            public const int ReviewAudio_BasePageLayoutControl = 2131165208;
            
            // aapt resource value: 0x7f070019
            public const int ReviewAudio_BottomPanel = 2131165209;
            
            // aapt resource value: 0x7f07001b
            public const int ReviewAudio_DeleteRecordingButton = 2131165211;
            
            // aapt resource value: 0x7f07001c
            public const int ReviewAudio_DoneButton = 2131165212;
            
            // aapt resource value: 0x7f07001f
            public const int ReviewAudio_MediaControllerFrame = 2131165215;
            
            // aapt resource value: 0x7f07001e
            public const int ReviewAudio_MediaFrame = 2131165214;
            
            // aapt resource value: 0x7f07001a
            public const int ReviewAudio_ReRecordButton = 2131165210;
            
            // aapt resource value: 0x7f07001d
            public const int ReviewAudio_ReportButton = 2131165213;
            
            // aapt resource value: 0x7f070026
            public const int ReviewPhoto_BottomPanel = 2131165222;
            
            // aapt resource value: 0x7f070028
            public const int ReviewPhoto_DeleteRecordingButton = 2131165224;
            
            // aapt resource value: 0x7f070029
            public const int ReviewPhoto_DoneButton = 2131165225;
            
            // aapt resource value: 0x7f07002b
            public const int ReviewPhoto_MediaFrame = 2131165227;
            
            // aapt resource value: 0x7f070027
            public const int ReviewPhoto_ReRecordButton = 2131165223;
            
            // aapt resource value: 0x7f07002a
            public const int ReviewPhoto_ReportButton = 2131165226;
            
            // aapt resource value: 0x7f07002d
            public const int ReviewVideo_BasePageLayoutControl = 2131165229;
            
            // aapt resource value: 0x7f07002e
            public const int ReviewVideo_BottomPanel = 2131165230;
            
            // aapt resource value: 0x7f070030
            public const int ReviewVideo_DeleteRecordingButton = 2131165232;
            
            // aapt resource value: 0x7f070031
            public const int ReviewVideo_DoneButton = 2131165233;
            
            // aapt resource value: 0x7f070033
            public const int ReviewVideo_PlaybackVideo = 2131165235;
            
            // aapt resource value: 0x7f07002f
            public const int ReviewVideo_ReRecordButton = 2131165231;
            
            // aapt resource value: 0x7f070032
            public const int ReviewVideo_ReportButton = 2131165234;
            
            // aapt resource value: 0x7f070025
            public const int Review_BasePageLayoutControl = 2131165221;
            
            // aapt resource value: 0x7f070059
            public const int SelectMedia_BottomButtonPanel = 2131165273;
            
            // aapt resource value: 0x7f07005b
            public const int SplashImage = 2131165275;
            
            // aapt resource value: 0x7f07004d
            public const int TheMap = 2131165261;
            
            // aapt resource value: 0x7f070035
            public const int VideoStat_AudioFrame = 2131165237;
            
            // aapt resource value: 0x7f070037
            public const int VideoStat_SaveButton = 2131165239;
            
            // aapt resource value: 0x7f070038
            public const int VideoStat_StartRecordingButton = 2131165240;
            
            // aapt resource value: 0x7f070039
            public const int VideoStat_Text = 2131165241;
            
            // aapt resource value: 0x7f07000e
            public const int addressText = 2131165198;
            
            // aapt resource value: 0x7f070007
            public const int adjust_height = 2131165191;
            
            // aapt resource value: 0x7f070008
            public const int adjust_width = 2131165192;
            
            // aapt resource value: 0x7f07005f
            public const int button1 = 2131165279;
            
            // aapt resource value: 0x7f070060
            public const int checkBox1 = 2131165280;
            
            // aapt resource value: 0x7f070010
            public const int continueButton = 2131165200;
            
            // aapt resource value: 0x7f07000c
            public const int descText = 2131165196;
            
            // aapt resource value: 0x7f07004f
            public const int filereport_progressbar = 2131165263;
            
            // aapt resource value: 0x7f07004e
            public const int filereportpreview_sendpanel = 2131165262;
            
            // aapt resource value: 0x7f07000d
            public const int geocodeButton = 2131165197;
            
            // aapt resource value: 0x7f070002
            public const int hybrid = 2131165186;
            
            // aapt resource value: 0x7f070012
            public const int map = 2131165202;
            
            // aapt resource value: 0x7f070003
            public const int none = 2131165187;
            
            // aapt resource value: 0x7f070004
            public const int normal = 2131165188;
            
            // aapt resource value: 0x7f070058
            public const int policereportpreview_sendpanel = 2131165272;
            
            // aapt resource value: 0x7f070005
            public const int satellite = 2131165189;
            
            // aapt resource value: 0x7f07005a
            public const int specialisthelptext = 2131165274;
            
            // aapt resource value: 0x7f070052
            public const int tap_learn_more = 2131165266;
            
            // aapt resource value: 0x7f070006
            public const int terrain = 2131165190;
            
            // aapt resource value: 0x7f070011
            public const int zoomButton = 2131165201;

            public const int ContinueButton = 2131165284;

            public const int GeocodeButton = 2131165285;

            public const int LocationNameTextView = 2131165286;

            public const int RuntimeButton = 2131165287;

            public const int SampleMapView = 2131165288;

            public const int StatementLayout = 2131165289;

            public const int StatementView = 2131165290;

            public const int ZoomCurrentLocationButton = 2131165291;

            public const int audio_preview_panel = 2131165292;

            public const int button_deleteRecording = 2131165293;

            public const int button_done = 2131165294;

            public const int button_reRecord = 2131165295;

            public const int button_report = 2131165296;

            public const int button_take_photo = 2131165297;

            public const int camera_preview = 2131165298;

            public const int capture_LinearLayout_Container = 2131165299;

            public const int capture_audio_review = 2131165300;

            public const int container = 2131165301;

            public const int date_Button_PickDate = 2131165302;

            public const int describe_LinearLayout_Container = 2131165303;

            public const int detailsTextView = 2131165304;

            public const int emailAddressEditText = 2131165305;

            public const int importPhotoMediaButton = 2131165306;

            public const int importVideoMediaButton = 2131165307;

            public const int includeMobile_CheckBox = 2131165308;

            public const int login_password = 2131165309;

            public const int register_label = 2131165310;

            public const int report_LinearLayout_Container = 2131165311;

            public const int saveButton = 2131165312;

            public const int startButton = 2131165313;

            public const int surface_view = 2131165314;

            public const int textView1 = 2131165315;

            public const int time_Button = 2131165316;

            public const int videoSurfaceContainer = 2131165317;

            public const int about_button = 2131165318;

            public const int about_text = 2131165319;

            public const int credits_button = 2131165320;

            public const int evidence_button = 2131165321;

            public const int help_button = 2131165322;

            public const int help_text = 2131165323;

            public const int help_title = 2131165324;

            public const int how_it_works_button = 2131165325;

            public const int ipr_button = 2131165326;

            public const int login_button = 2131165327;

            public const int page_text = 2131165328;

            public const int privacy_button = 2131165329;

            public const int register_button = 2131165330;

            public const int terms_button = 2131165331;

            public const int welcome_text = 2131165332;

            public const int account_button = 2131165333;

            public const int account_email = 2131165334;

            public const int account_name = 2131165335;

            public const int account_phone = 2131165336;

            public const int auth_code = 2131165337;

            public const int call_police_button = 2131165338;

            public const int capture_audio_button = 2131165339;

            public const int capture_photo_button = 2131165340;

            public const int confirm_button = 2131165341;

            public const int country_code = 2131165342;

            public const int country_spinner = 2131165343;

            public const int evidence_list_button = 2131165344;

            public const int forgotten_email = 2131165345;

            public const int forgotten_password_button = 2131165346;

            public const int help_capture_button = 2131165347;

            public const int help_describe_button = 2131165348;

            public const int help_report_button = 2131165349;

            public const int import_media_button = 2131165350;

            public const int login_email = 2131165351;

            public const int login_phone = 2131165352;

            public const int name_edit = 2131165353;

            public const int password_confirm_edit = 2131165354;

            public const int password_edit = 2131165355;

            public const int phone_edit = 2131165356;

            public const int report_email = 2131165357;

            public const int report_file_button = 2131165358;

            public const int report_hate_button = 2131165359;

            public const int report_name = 2131165360;

            public const int report_options_button = 2131165361;

            public const int report_police_button = 2131165362;

            public const int request_button = 2131165363;

            public const int save_button = 2131165364;

            public const int statement_button = 2131165365;

            public const int button_record = 2131165366;

            public const int button_start_stop = 2131165367;

            public const int duration_text = 2131165368;

            public const int photo_view = 2131165369;

            public const int capture_video_button = 2131165370;

            public const int crime_statement_button = 2131165371;

            public const int done_button = 2131165372;

            public const int emergency_button = 2131165373;

            public const int evidence_list = 2131165374;

            public const int file_button = 2131165375;

            public const int hate_crime_button = 2131165376;

            public const int item_date = 2131165377;

            public const int item_duration = 2131165378;

            public const int item_selected = 2131165379;

            public const int item_type = 2131165380;

            public const int police_button = 2131165381;

            public const int statement_text = 2131165382;

            public const int thumbnail = 2131165383;

            public const int witness_statement_button = 2131165384;

            public const int area_spinner = 2131165385;

            public const int continue_button = 2131165386;

            public const int crime_type_spinner = 2131165387;

            public const int email_edit = 2131165388;

            public const int hate_heading = 2131165389;

            public const int hate_type_spinner = 2131165390;

            public const int location_button = 2131165391;

            public const int send_to_email = 2131165392;

            public const int send_to_org = 2131165393;

            public const int subject_edit = 2131165394;

            public const int victim_radio = 2131165395;

            public const int witness_radio = 2131165396;

            public const int cancel_button = 2131165397;

            public const int crime_text = 2131165398;

            public const int date_time_text = 2131165399;

            public const int disability_check = 2131165400;

            public const int disability_text = 2131165401;

            public const int email_text = 2131165402;

            public const int evidence_text = 2131165403;

            public const int hate_text = 2131165404;

            public const int latitude_text = 2131165405;

            public const int longitude_text = 2131165406;

            public const int outline_edit = 2131165407;

            public const int personal_report_button = 2131165408;

            public const int phone_text = 2131165409;

            public const int police_report_button = 2131165410;

            public const int preview_button = 2131165411;

            public const int public_report_button = 2131165412;

            public const int repeat_victim_check = 2131165413;

            public const int repeat_victim_text = 2131165414;

            public const int report_to_police_button = 2131165415;

            public const int send_button = 2131165416;

            public const int send_to_text = 2131165417;

            public const int sender_text = 2131165418;

            public const int splash_image = 2131165419;

            public const int splash_text = 2131165420;

            public const int subject_text = 2131165421;

            public const int summary_text = 2131165422;

            public const int under18_check = 2131165423;

            public const int under18_text = 2131165424;

            public const int victim_text = 2131165425;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class Integer {
            
            // aapt resource value: 0x7f060000
            public const int google_play_services_version = 2131099648;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class Layout {
            
            // aapt resource value: 0x7f030000
            public const int Layout_SpinnerDropDownText = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int Layout_SpinnerText = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int ListItem_MediaItem = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int ListItem_Message = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int MapLayout = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int Page_About = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int Page_About_General = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int Page_Account = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int Page_CaptureAudio = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int Page_CaptureAudioReview = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int Page_CaptureImportMedia = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int Page_CapturePhoto = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int Page_CapturePhotoReview = 2130903052;
            
            // aapt resource value: 0x7f03000d
            public const int Page_CaptureVideo = 2130903053;
            
            // aapt resource value: 0x7f03000e
            public const int Page_CaptureVideoReview = 2130903054;
            
            // aapt resource value: 0x7f03000f
            public const int Page_ConfirmAccount = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int Page_DescribeAudioCrimeStatement = 2130903056;
            
            // aapt resource value: 0x7f030011
            public const int Page_DescribeAudioStatement = 2130903057;
            
            // aapt resource value: 0x7f030012
            public const int Page_DescribeAudioStatementOptions = 2130903058;
            
            // aapt resource value: 0x7f030013
            public const int Page_DescribeReview = 2130903059;
            
            // aapt resource value: 0x7f030014
            public const int Page_ForgottenPassword = 2130903060;
            
            // aapt resource value: 0x7f030015
            public const int Page_GeneralHelp = 2130903061;
            
            // aapt resource value: 0x7f030016
            public const int Page_HowItWorks = 2130903062;
            
            // aapt resource value: 0x7f030017
            public const int Page_IPR = 2130903063;
            
            // aapt resource value: 0x7f030018
            public const int Page_Login = 2130903064;
            
            // aapt resource value: 0x7f030019
            public const int Page_MainMenu = 2130903065;
            
            // aapt resource value: 0x7f03001a
            public const int Page_Map = 2130903066;
            
            // aapt resource value: 0x7f03001b
            public const int Page_MediaDescribe = 2130903067;
            
            // aapt resource value: 0x7f03001c
            public const int Page_MediaReport = 2130903068;
            
            // aapt resource value: 0x7f03001d
            public const int Page_Register = 2130903069;
            
            // aapt resource value: 0x7f03001e
            public const int Page_ReportFile = 2130903070;
            
            // aapt resource value: 0x7f03001f
            public const int Page_ReportFileDescribeIncident = 2130903071;
            
            // aapt resource value: 0x7f030020
            public const int Page_ReportFileLocation = 2130903072;
            
            // aapt resource value: 0x7f030021
            public const int Page_ReportFilePreviewAndSend = 2130903073;
            
            // aapt resource value: 0x7f030022
            public const int Page_ReportHateLondonSplash = 2130903074;
            
            // aapt resource value: 0x7f030023
            public const int Page_ReportHateOptions = 2130903075;
            
            // aapt resource value: 0x7f030024
            public const int Page_ReportHateSussexSplash = 2130903076;
            
            // aapt resource value: 0x7f030025
            public const int Page_ReportOptions = 2130903077;
            
            // aapt resource value: 0x7f030026
            public const int Page_ReportPolice = 2130903078;
            
            // aapt resource value: 0x7f030027
            public const int Page_ReportPoliceDescribeIncident = 2130903079;
            
            // aapt resource value: 0x7f030028
            public const int Page_ReportPoliceOptions = 2130903080;
            
            // aapt resource value: 0x7f030029
            public const int Page_ReportPolicePreviewAndSend = 2130903081;
            
            // aapt resource value: 0x7f03002a
            public const int Page_ReportSendTweet = 2130903082;
            
            // aapt resource value: 0x7f03002b
            public const int Page_SelectMedia = 2130903083;
            
            // aapt resource value: 0x7f03002c
            public const int Page_SimpleHelp = 2130903084;
            
            // aapt resource value: 0x7f03002d
            public const int Page_SpecialisedHelp = 2130903085;
            
            // aapt resource value: 0x7f03002e
            public const int Page_SplashScreen = 2130903086;
            
            // aapt resource value: 0x7f03002f
            public const int Page_Statement = 2130903087;
            
            // aapt resource value: 0x7f030030
            public const int Page_Terms = 2130903088;
            
            // aapt resource value: 0x7f030031
            public const int Page_Test = 2130903089;
            
            // aapt resource value: 0x7f030032
            public const int Page_Welcome = 2130903090;
            
            // aapt resource value: 0x7f030033
            public const int Panel_Capture = 2130903091;
            
            // aapt resource value: 0x7f030034
            public const int Panel_Describe = 2130903092;
            
            // aapt resource value: 0x7f030035
            public const int Panel_Report = 2130903093;
            
            // aapt resource value: 0x7f030036
            public const int Panel_Search = 2130903094;

            public const int About = 2130903095;

            public const int AccountView = 2130903096;

            public const int AudioCrimeStatement = 2130903097;

            public const int AudioStatement = 2130903098;

            public const int CaptureAudioReview = 2130903099;

            public const int CaptureImportMediaView = 2130903100;

            public const int CapturePhoto = 2130903101;

            public const int CaptureVideo = 2130903102;

            public const int CaptureVideoReview = 2130903103;

            public const int ConfirmAccount = 2130903104;

            public const int DescribeAudioStatementOptionsView = 2130903105;

            public const int DescribeOrReportMedia = 2130903106;

            public const int ForgottenPasswordView = 2130903107;

            public const int GeneralHelp = 2130903108;

            public const int How = 2130903109;

            public const int Ipr = 2130903110;

            public const int Login = 2130903111;

            public const int LoginConfirmAccountView = 2130903112;

            public const int MainMenu = 2130903113;

            public const int RegisterView = 2130903114;

            public const int ReportFile = 2130903115;

            public const int ReportFileDescribeIncident = 2130903116;

            public const int ReportFilePreviewAndSend = 2130903117;

            public const int ReportHateLondonSplashView = 2130903118;

            public const int ReportHateOptionsView = 2130903119;

            public const int ReportHateSussexSplashView = 2130903120;

            public const int ReportOptions = 2130903121;

            public const int ReportPolice = 2130903122;

            public const int ReportPoliceDescribeIncident = 2130903123;

            public const int ReportPoliceOptions = 2130903124;

            public const int ReportPolicePreviewAndSend = 2130903125;

            public const int SelectMedia = 2130903126;

            public const int SimpleHelpView = 2130903127;

            public const int SimpleMapView = 2130903128;

            public const int SpecialisedHelpView = 2130903129;

            public const int StatementView = 2130903130;

            public const int Terms = 2130903131;

            public const int TestView = 2130903132;

            public const int WebViewOnly = 2130903133;

            public const int WelcomeView = 2130903134;

            public const int SplashScreen = 2130903135;

            public const int CaptureAudio = 2130903136;

            public const int CapturePhotoReview = 2130903137;

            public const int CapturePhotoReviewHelp = 2130903138;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public partial class String {
            
            // aapt resource value: 0x7f040025
            public const int ApplicationActivityHeader = 2130968613;
            
            // aapt resource value: 0x7f040023
            public const int ApplicationName = 2130968611;
            
            // aapt resource value: 0x7f040022
            public const int Hello = 2130968610;
            
            // aapt resource value: 0x7f040026
            public const int LondonUrl = 2130968614;
            
            // aapt resource value: 0x7f040027
            public const int SpecialistHelpText = 2130968615;
            
            // aapt resource value: 0x7f040024
            public const int activity_label_samplemap = 2130968612;
            
            // aapt resource value: 0x7f040001
            public const int auth_google_play_services_client_facebook_display_name = 2130968577;
            
            // aapt resource value: 0x7f040000
            public const int auth_google_play_services_client_google_display_name = 2130968576;
            
            // aapt resource value: 0x7f040004
            public const int common_android_wear_notification_needs_update_text = 2130968580;
            
            // aapt resource value: 0x7f040011
            public const int common_android_wear_update_text = 2130968593;
            
            // aapt resource value: 0x7f04000f
            public const int common_android_wear_update_title = 2130968591;
            
            // aapt resource value: 0x7f04001f
            public const int common_google_play_services_api_unavailable_text = 2130968607;
            
            // aapt resource value: 0x7f04000d
            public const int common_google_play_services_enable_button = 2130968589;
            
            // aapt resource value: 0x7f04000c
            public const int common_google_play_services_enable_text = 2130968588;
            
            // aapt resource value: 0x7f04000b
            public const int common_google_play_services_enable_title = 2130968587;
            
            // aapt resource value: 0x7f040006
            public const int common_google_play_services_error_notification_requested_by_msg = 2130968582;
            
            // aapt resource value: 0x7f04000a
            public const int common_google_play_services_install_button = 2130968586;
            
            // aapt resource value: 0x7f040008
            public const int common_google_play_services_install_text_phone = 2130968584;
            
            // aapt resource value: 0x7f040009
            public const int common_google_play_services_install_text_tablet = 2130968585;
            
            // aapt resource value: 0x7f040007
            public const int common_google_play_services_install_title = 2130968583;
            
            // aapt resource value: 0x7f040017
            public const int common_google_play_services_invalid_account_text = 2130968599;
            
            // aapt resource value: 0x7f040016
            public const int common_google_play_services_invalid_account_title = 2130968598;
            
            // aapt resource value: 0x7f040005
            public const int common_google_play_services_needs_enabling_title = 2130968581;
            
            // aapt resource value: 0x7f040015
            public const int common_google_play_services_network_error_text = 2130968597;
            
            // aapt resource value: 0x7f040014
            public const int common_google_play_services_network_error_title = 2130968596;
            
            // aapt resource value: 0x7f040003
            public const int common_google_play_services_notification_needs_update_title = 2130968579;
            
            // aapt resource value: 0x7f040002
            public const int common_google_play_services_notification_ticker = 2130968578;
            
            // aapt resource value: 0x7f040021
            public const int common_google_play_services_sign_in_failed_text = 2130968609;
            
            // aapt resource value: 0x7f040020
            public const int common_google_play_services_sign_in_failed_title = 2130968608;
            
            // aapt resource value: 0x7f040018
            public const int common_google_play_services_unknown_issue = 2130968600;
            
            // aapt resource value: 0x7f04001a
            public const int common_google_play_services_unsupported_text = 2130968602;
            
            // aapt resource value: 0x7f040019
            public const int common_google_play_services_unsupported_title = 2130968601;
            
            // aapt resource value: 0x7f04001b
            public const int common_google_play_services_update_button = 2130968603;
            
            // aapt resource value: 0x7f040010
            public const int common_google_play_services_update_text = 2130968592;
            
            // aapt resource value: 0x7f04000e
            public const int common_google_play_services_update_title = 2130968590;
            
            // aapt resource value: 0x7f040013
            public const int common_google_play_services_updating_text = 2130968595;
            
            // aapt resource value: 0x7f040012
            public const int common_google_play_services_updating_title = 2130968594;
            
            // aapt resource value: 0x7f04001e
            public const int common_open_on_phone = 2130968606;
            
            // aapt resource value: 0x7f04001c
            public const int common_signin_button_text = 2130968604;
            
            // aapt resource value: 0x7f04001d
            public const int common_signin_button_text_long = 2130968605;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public partial class Style {
            
            // aapt resource value: 0x7f090020
            public const int BottomButtonLayout = 2131296288;
            
            // aapt resource value: 0x7f09001e
            public const int BottomPanelLayout = 2131296286;
            
            // aapt resource value: 0x7f09001f
            public const int BottomPanelLayoutMainPanels = 2131296287;
            
            // aapt resource value: 0x7f090018
            public const int ButtonAction = 2131296280;
            
            // aapt resource value: 0x7f09001a
            public const int ButtonActionDarkText = 2131296282;
            
            // aapt resource value: 0x7f09001b
            public const int ButtonActionDarkTextSmall = 2131296283;
            
            // aapt resource value: 0x7f090019
            public const int ButtonActionNoCenter = 2131296281;
            
            // aapt resource value: 0x7f090017
            public const int ButtonBar = 2131296279;
            
            // aapt resource value: 0x7f09000e
            public const int DefaultButton = 2131296270;
            
            // aapt resource value: 0x7f090011
            public const int EditTextDefault = 2131296273;
            
            // aapt resource value: 0x7f090012
            public const int EditTextPassword = 2131296274;
            
            // aapt resource value: 0x7f090007
            public const int GeneralCheckbox = 2131296263;
            
            // aapt resource value: 0x7f090022
            public const int HateSplashText = 2131296290;
            
            // aapt resource value: 0x7f090005
            public const int HelpTextTitle = 2131296261;
            
            // aapt resource value: 0x7f09001d
            public const int MainPageActionButton = 2131296285;
            
            // aapt resource value: 0x7f09001c
            public const int MainPageActionPanelLayout = 2131296284;
            
            // aapt resource value: 0x7f09000d
            public const int MenuButton = 2131296269;
            
            // aapt resource value: 0x7f090006
            public const int PageBody = 2131296262;
            
            // aapt resource value: 0x7f090008
            public const int PageBody2 = 2131296264;
            
            // aapt resource value: 0x7f090009
            public const int PageBodyBold = 2131296265;
            
            // aapt resource value: 0x7f090014
            public const int PageLayout = 2131296276;
            
            // aapt resource value: 0x7f090002
            public const int PageSubTitle = 2131296258;
            
            // aapt resource value: 0x7f090003
            public const int PageSubTitle2 = 2131296259;
            
            // aapt resource value: 0x7f090004
            public const int PageSubTitle3 = 2131296260;
            
            // aapt resource value: 0x7f090001
            public const int PageTitle = 2131296257;
            
            // aapt resource value: 0x7f090015
            public const int PanelImageButton = 2131296277;
            
            // aapt resource value: 0x7f09000a
            public const int PreviewBody = 2131296266;
            
            // aapt resource value: 0x7f090013
            public const int SpinnerItemDefault = 2131296275;
            
            // aapt resource value: 0x7f090021
            public const int SpinnerLayout = 2131296289;
            
            // aapt resource value: 0x7f090000
            public const int SplashText = 2131296256;
            
            // aapt resource value: 0x7f090016
            public const int StretchImageButton = 2131296278;
            
            // aapt resource value: 0x7f09000b
            public const int SubTitle = 2131296267;
            
            // aapt resource value: 0x7f09000c
            public const int SubTitle2 = 2131296268;
            
            // aapt resource value: 0x7f090010
            public const int TextViewBig = 2131296272;
            
            // aapt resource value: 0x7f09000f
            public const int TextViewDefault = 2131296271;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public partial class Styleable {
            
            // aapt resource value: { 0x7F010010, 0x7F010011, 0x7F010012 }
            public static int[] LoadingImageView = new int[] {
                    2130771984,
                    2130771985,
                    2130771986};
            
            // aapt resource value: 2
            public const int LoadingImageView_circleCrop = 2;
            
            // aapt resource value: 1
            public const int LoadingImageView_imageAspectRatio = 1;
            
            // aapt resource value: 0
            public const int LoadingImageView_imageAspectRatioAdjust = 0;
            
            // aapt resource value: { 0x7F010000, 0x7F010001, 0x7F010002, 0x7F010003, 0x7F010004, 0x7F010005, 0x7F010006, 0x7F010007, 0x7F010008, 0x7F010009, 0x7F01000A, 0x7F01000B, 0x7F01000C, 0x7F01000D, 0x7F01000E, 0x7F01000F }
            public static int[] MapAttrs = new int[] {
                    2130771968,
                    2130771969,
                    2130771970,
                    2130771971,
                    2130771972,
                    2130771973,
                    2130771974,
                    2130771975,
                    2130771976,
                    2130771977,
                    2130771978,
                    2130771979,
                    2130771980,
                    2130771981,
                    2130771982,
                    2130771983};
            
            // aapt resource value: 1
            public const int MapAttrs_cameraBearing = 1;
            
            // aapt resource value: 2
            public const int MapAttrs_cameraTargetLat = 2;
            
            // aapt resource value: 3
            public const int MapAttrs_cameraTargetLng = 3;
            
            // aapt resource value: 4
            public const int MapAttrs_cameraTilt = 4;
            
            // aapt resource value: 5
            public const int MapAttrs_cameraZoom = 5;
            
            // aapt resource value: 6
            public const int MapAttrs_liteMode = 6;
            
            // aapt resource value: 0
            public const int MapAttrs_mapType = 0;
            
            // aapt resource value: 7
            public const int MapAttrs_uiCompass = 7;
            
            // aapt resource value: 15
            public const int MapAttrs_uiMapToolbar = 15;
            
            // aapt resource value: 8
            public const int MapAttrs_uiRotateGestures = 8;
            
            // aapt resource value: 9
            public const int MapAttrs_uiScrollGestures = 9;
            
            // aapt resource value: 10
            public const int MapAttrs_uiTiltGestures = 10;
            
            // aapt resource value: 11
            public const int MapAttrs_uiZoomControls = 11;
            
            // aapt resource value: 12
            public const int MapAttrs_uiZoomGestures = 12;
            
            // aapt resource value: 13
            public const int MapAttrs_useViewLifecycle = 13;
            
            // aapt resource value: 14
            public const int MapAttrs_zOrderOnTop = 14;
            
            // aapt resource value: { 0x7F010013, 0x7F010014 }
            public static int[] MvxBinding = new int[] {
                    2130771987,
                    2130771988};
            
            // aapt resource value: 0
            public const int MvxBinding_MvxBind = 0;
            
            // aapt resource value: 1
            public const int MvxBinding_MvxLang = 1;
            
            // aapt resource value: { 0x7F010015 }
            public static int[] MvxControl = new int[] {
                    2130771989};
            
            // aapt resource value: 0
            public const int MvxControl_MvxTemplate = 0;
            
            // aapt resource value: { 0x7F010018 }
            public static int[] MvxExpandableListView = new int[] {
                    2130771992};
            
            // aapt resource value: 0
            public const int MvxExpandableListView_MvxGroupItemTemplate = 0;
            
            // aapt resource value: { 0x7F010019 }
            public static int[] MvxImageView = new int[] {
                    2130771993};
            
            // aapt resource value: 0
            public const int MvxImageView_MvxSource = 0;
            
            // aapt resource value: { 0x7F010016, 0x7F010017 }
            public static int[] MvxListView = new int[] {
                    2130771990,
                    2130771991};
            
            // aapt resource value: 1
            public const int MvxListView_MvxDropDownItemTemplate = 1;
            
            // aapt resource value: 0
            public const int MvxListView_MvxItemTemplate = 0;
            
            static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
