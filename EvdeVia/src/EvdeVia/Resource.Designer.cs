#pragma warning disable 1591

namespace EvdeVia {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public static void UpdateIdValues() {
        }
        
        public class Attribute {
            
            // aapt resource value: 0x7f010047
            public const int absForceOverflow = 2130772039;
            
            // aapt resource value: 0x7f01001c
            public const int actionBarDivider = 2130771996;
            
            // aapt resource value: 0x7f01001d
            public const int actionBarItemBackground = 2130771997;
            
            // aapt resource value: 0x7f01001b
            public const int actionBarSize = 2130771995;
            
            // aapt resource value: 0x7f010019
            public const int actionBarSplitStyle = 2130771993;
            
            // aapt resource value: 0x7f010018
            public const int actionBarStyle = 2130771992;
            
            // aapt resource value: 0x7f010015
            public const int actionBarTabBarStyle = 2130771989;
            
            // aapt resource value: 0x7f010014
            public const int actionBarTabStyle = 2130771988;
            
            // aapt resource value: 0x7f010016
            public const int actionBarTabTextStyle = 2130771990;
            
            // aapt resource value: 0x7f01001a
            public const int actionBarWidgetTheme = 2130771994;
            
            // aapt resource value: 0x7f010039
            public const int actionButtonStyle = 2130772025;
            
            // aapt resource value: 0x7f010038
            public const int actionDropDownStyle = 2130772024;
            
            // aapt resource value: 0x7f01001e
            public const int actionMenuTextAppearance = 2130771998;
            
            // aapt resource value: 0x7f01001f
            public const int actionMenuTextColor = 2130771999;
            
            // aapt resource value: 0x7f010022
            public const int actionModeBackground = 2130772002;
            
            // aapt resource value: 0x7f010021
            public const int actionModeCloseButtonStyle = 2130772001;
            
            // aapt resource value: 0x7f010024
            public const int actionModeCloseDrawable = 2130772004;
            
            // aapt resource value: 0x7f010026
            public const int actionModePopupWindowStyle = 2130772006;
            
            // aapt resource value: 0x7f010025
            public const int actionModeShareDrawable = 2130772005;
            
            // aapt resource value: 0x7f010023
            public const int actionModeSplitBackground = 2130772003;
            
            // aapt resource value: 0x7f010020
            public const int actionModeStyle = 2130772000;
            
            // aapt resource value: 0x7f010017
            public const int actionOverflowButtonStyle = 2130771991;
            
            // aapt resource value: 0x7f01003e
            public const int actionSpinnerItemStyle = 2130772030;
            
            // aapt resource value: 0x7f010046
            public const int activatedBackgroundIndicator = 2130772038;
            
            // aapt resource value: 0x7f010045
            public const int activityChooserViewStyle = 2130772037;
            
            // aapt resource value: 0x7f010010
            public const int background = 2130771984;
            
            // aapt resource value: 0x7f010011
            public const int backgroundSplit = 2130771985;
            
            // aapt resource value: 0x7f01004e
            public const int backgroundStacked = 2130772046;
            
            // aapt resource value: 0x7f010003
            public const int behindOffset = 2130771971;
            
            // aapt resource value: 0x7f010005
            public const int behindScrollScale = 2130771973;
            
            // aapt resource value: 0x7f010004
            public const int behindWidth = 2130771972;
            
            // aapt resource value: 0x7f010027
            public const int buttonStyleSmall = 2130772007;
            
            // aapt resource value: 0x7f01004f
            public const int customNavigationLayout = 2130772047;
            
            // aapt resource value: 0x7f010049
            public const int displayOptions = 2130772041;
            
            // aapt resource value: 0x7f010013
            public const int divider = 2130771987;
            
            // aapt resource value: 0x7f010037
            public const int dividerVertical = 2130772023;
            
            // aapt resource value: 0x7f01003b
            public const int dropDownListViewStyle = 2130772027;
            
            // aapt resource value: 0x7f01003d
            public const int dropdownListPreferredItemHeight = 2130772029;
            
            // aapt resource value: 0x7f01005e
            public const int expandActivityOverflowButtonDrawable = 2130772062;
            
            // aapt resource value: 0x7f01000b
            public const int fadeDegree = 2130771979;
            
            // aapt resource value: 0x7f01000a
            public const int fadeEnabled = 2130771978;
            
            // aapt resource value: 0x7f010058
            public const int headerBackground = 2130772056;
            
            // aapt resource value: 0x7f010012
            public const int height = 2130771986;
            
            // aapt resource value: 0x7f01003a
            public const int homeAsUpIndicator = 2130772026;
            
            // aapt resource value: 0x7f010050
            public const int homeLayout = 2130772048;
            
            // aapt resource value: 0x7f010056
            public const int horizontalDivider = 2130772054;
            
            // aapt resource value: 0x7f01004c
            public const int icon = 2130772044;
            
            // aapt resource value: 0x7f010052
            public const int indeterminateProgressStyle = 2130772050;
            
            // aapt resource value: 0x7f01005d
            public const int initialActivityCount = 2130772061;
            
            // aapt resource value: 0x7f010059
            public const int itemBackground = 2130772057;
            
            // aapt resource value: 0x7f01005b
            public const int itemIconDisabledAlpha = 2130772059;
            
            // aapt resource value: 0x7f010054
            public const int itemPadding = 2130772052;
            
            // aapt resource value: 0x7f010055
            public const int itemTextAppearance = 2130772053;
            
            // aapt resource value: 0x7f010044
            public const int listPopupWindowStyle = 2130772036;
            
            // aapt resource value: 0x7f010031
            public const int listPreferredItemHeightSmall = 2130772017;
            
            // aapt resource value: 0x7f010032
            public const int listPreferredItemPaddingLeft = 2130772018;
            
            // aapt resource value: 0x7f010033
            public const int listPreferredItemPaddingRight = 2130772019;
            
            // aapt resource value: 0x7f01004d
            public const int logo = 2130772045;
            
            // aapt resource value: 0x7f010000
            public const int mode = 2130771968;
            
            // aapt resource value: 0x7f010048
            public const int navigationMode = 2130772040;
            
            // aapt resource value: 0x7f01003c
            public const int popupMenuStyle = 2130772028;
            
            // aapt resource value: 0x7f01005c
            public const int preserveIconSpacing = 2130772060;
            
            // aapt resource value: 0x7f010053
            public const int progressBarPadding = 2130772051;
            
            // aapt resource value: 0x7f010051
            public const int progressBarStyle = 2130772049;
            
            // aapt resource value: 0x7f01000d
            public const int selectorDrawable = 2130771981;
            
            // aapt resource value: 0x7f01000c
            public const int selectorEnabled = 2130771980;
            
            // aapt resource value: 0x7f010008
            public const int shadowDrawable = 2130771976;
            
            // aapt resource value: 0x7f010009
            public const int shadowWidth = 2130771977;
            
            // aapt resource value: 0x7f010030
            public const int spinnerDropDownItemStyle = 2130772016;
            
            // aapt resource value: 0x7f01002f
            public const int spinnerItemStyle = 2130772015;
            
            // aapt resource value: 0x7f01004b
            public const int subtitle = 2130772043;
            
            // aapt resource value: 0x7f01000f
            public const int subtitleTextStyle = 2130771983;
            
            // aapt resource value: 0x7f010029
            public const int textAppearanceLargePopupMenu = 2130772009;
            
            // aapt resource value: 0x7f010034
            public const int textAppearanceListItemSmall = 2130772020;
            
            // aapt resource value: 0x7f01002b
            public const int textAppearanceSmall = 2130772011;
            
            // aapt resource value: 0x7f01002a
            public const int textAppearanceSmallPopupMenu = 2130772010;
            
            // aapt resource value: 0x7f01002c
            public const int textColorPrimary = 2130772012;
            
            // aapt resource value: 0x7f01002d
            public const int textColorPrimaryDisableOnly = 2130772013;
            
            // aapt resource value: 0x7f01002e
            public const int textColorPrimaryInverse = 2130772014;
            
            // aapt resource value: 0x7f01004a
            public const int title = 2130772042;
            
            // aapt resource value: 0x7f01000e
            public const int titleTextStyle = 2130771982;
            
            // aapt resource value: 0x7f010006
            public const int touchModeAbove = 2130771974;
            
            // aapt resource value: 0x7f010007
            public const int touchModeBehind = 2130771975;
            
            // aapt resource value: 0x7f010057
            public const int verticalDivider = 2130772055;
            
            // aapt resource value: 0x7f010001
            public const int viewAbove = 2130771969;
            
            // aapt resource value: 0x7f010002
            public const int viewBehind = 2130771970;
            
            // aapt resource value: 0x7f010040
            public const int windowActionBar = 2130772032;
            
            // aapt resource value: 0x7f010041
            public const int windowActionBarOverlay = 2130772033;
            
            // aapt resource value: 0x7f010042
            public const int windowActionModeOverlay = 2130772034;
            
            // aapt resource value: 0x7f01005a
            public const int windowAnimationStyle = 2130772058;
            
            // aapt resource value: 0x7f010028
            public const int windowContentOverlay = 2130772008;
            
            // aapt resource value: 0x7f010035
            public const int windowMinWidthMajor = 2130772021;
            
            // aapt resource value: 0x7f010036
            public const int windowMinWidthMinor = 2130772022;
            
            // aapt resource value: 0x7f01003f
            public const int windowNoTitle = 2130772031;
            
            // aapt resource value: 0x7f010043
            public const int windowSplitActionBar = 2130772035;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public class Boolean {
            
            // aapt resource value: 0x7f060000
            public const int abs__action_bar_embed_tabs = 2131099648;
            
            // aapt resource value: 0x7f060002
            public const int abs__action_bar_expanded_action_views_exclusive = 2131099650;
            
            // aapt resource value: 0x7f060004
            public const int abs__config_actionMenuItemAllCaps = 2131099652;
            
            // aapt resource value: 0x7f060005
            public const int abs__config_allowActionMenuItemTextWithIcon = 2131099653;
            
            // aapt resource value: 0x7f060003
            public const int abs__config_showMenuShortcutsWhenKeyboardPresent = 2131099651;
            
            // aapt resource value: 0x7f060001
            public const int abs__split_action_bar_is_narrow = 2131099649;
            
            // aapt resource value: 0x7f060007
            public const int ga_debug = 2131099655;
            
            // aapt resource value: 0x7f060006
            public const int ga_reportUncaughtExceptions = 2131099654;
            
            static Boolean() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Boolean() {
            }
        }
        
        public class Color {
            
            // aapt resource value: 0x7f070000
            public const int abs__background_holo_dark = 2131165184;
            
            // aapt resource value: 0x7f070001
            public const int abs__background_holo_light = 2131165185;
            
            // aapt resource value: 0x7f070004
            public const int abs__bright_foreground_disabled_holo_dark = 2131165188;
            
            // aapt resource value: 0x7f070005
            public const int abs__bright_foreground_disabled_holo_light = 2131165189;
            
            // aapt resource value: 0x7f070002
            public const int abs__bright_foreground_holo_dark = 2131165186;
            
            // aapt resource value: 0x7f070003
            public const int abs__bright_foreground_holo_light = 2131165187;
            
            // aapt resource value: 0x7f070006
            public const int abs__bright_foreground_inverse_holo_dark = 2131165190;
            
            // aapt resource value: 0x7f070007
            public const int abs__bright_foreground_inverse_holo_light = 2131165191;
            
            // aapt resource value: 0x7f070008
            public const int abs__holo_blue_light = 2131165192;
            
            // aapt resource value: 0x7f07001d
            public const int abs__primary_text_disable_only_holo_dark = 2131165213;
            
            // aapt resource value: 0x7f07001e
            public const int abs__primary_text_disable_only_holo_light = 2131165214;
            
            // aapt resource value: 0x7f07001f
            public const int abs__primary_text_holo_dark = 2131165215;
            
            // aapt resource value: 0x7f070020
            public const int abs__primary_text_holo_light = 2131165216;
            
            // aapt resource value: 0x7f07000b
            public const int black = 2131165195;
            
            // aapt resource value: 0x7f070017
            public const int bluetext = 2131165207;
            
            // aapt resource value: 0x7f07000c
            public const int darkgreen = 2131165196;
            
            // aapt resource value: 0x7f070011
            public const int darkgrey = 2131165201;
            
            // aapt resource value: 0x7f070010
            public const int grey = 2131165200;
            
            // aapt resource value: 0x7f070009
            public const int holo_blue_bright = 2131165193;
            
            // aapt resource value: 0x7f070013
            public const int icongrey = 2131165203;
            
            // aapt resource value: 0x7f07001b
            public const int lightblue = 2131165211;
            
            // aapt resource value: 0x7f070018
            public const int lightbluetext = 2131165208;
            
            // aapt resource value: 0x7f07000d
            public const int lightgrey = 2131165197;
            
            // aapt resource value: 0x7f07000e
            public const int lightgreydisabled = 2131165198;
            
            // aapt resource value: 0x7f07000f
            public const int lightgreypressed = 2131165199;
            
            // aapt resource value: 0x7f070012
            public const int lightlightrey = 2131165202;
            
            // aapt resource value: 0x7f070015
            public const int listhighlight = 2131165205;
            
            // aapt resource value: 0x7f070016
            public const int listseparator = 2131165206;
            
            // aapt resource value: 0x7f07001c
            public const int magenta = 2131165212;
            
            // aapt resource value: 0x7f070019
            public const int newred = 2131165209;
            
            // aapt resource value: 0x7f07001a
            public const int pink = 2131165210;
            
            // aapt resource value: 0x7f07000a
            public const int transparent = 2131165194;
            
            // aapt resource value: 0x7f070014
            public const int white = 2131165204;
            
            // aapt resource value: 0x7f070021
            public const int altBackground = 2131165217;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public class Dimension {
            
            // aapt resource value: 0x7f080001
            public const int abs__action_bar_default_height = 2131230721;
            
            // aapt resource value: 0x7f080002
            public const int abs__action_bar_icon_vertical_padding = 2131230722;
            
            // aapt resource value: 0x7f080006
            public const int abs__action_bar_subtitle_bottom_margin = 2131230726;
            
            // aapt resource value: 0x7f080004
            public const int abs__action_bar_subtitle_text_size = 2131230724;
            
            // aapt resource value: 0x7f080005
            public const int abs__action_bar_subtitle_top_margin = 2131230725;
            
            // aapt resource value: 0x7f080003
            public const int abs__action_bar_title_text_size = 2131230723;
            
            // aapt resource value: 0x7f080007
            public const int abs__action_button_min_width = 2131230727;
            
            // aapt resource value: 0x7f080008
            public const int abs__alert_dialog_title_height = 2131230728;
            
            // aapt resource value: 0x7f080000
            public const int abs__config_prefDialogWidth = 2131230720;
            
            // aapt resource value: 0x7f080009
            public const int abs__dialog_min_width_major = 2131230729;
            
            // aapt resource value: 0x7f08000a
            public const int abs__dialog_min_width_minor = 2131230730;
            
            // aapt resource value: 0x7f08000b
            public const int action_button_min_width = 2131230731;
            
            // aapt resource value: 0x7f08000e
            public const int menu_header_line = 2131230734;
            
            // aapt resource value: 0x7f08000d
            public const int menu_header_padding_top = 2131230733;
            
            // aapt resource value: 0x7f08000f
            public const int menu_icon_side = 2131230735;
            
            // aapt resource value: 0x7f08000c
            public const int menu_item_padding = 2131230732;
            
            static Dimension() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Dimension() {
            }
        }
        
        public class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int ab_bottom_solid_whitepopup_pinkaccent = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int ab_solid_whitepopup_pinkaccent = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int ab_stacked_solid_whitepopup_pinkaccent = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int abs__ab_bottom_solid_dark_holo = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int abs__ab_bottom_solid_inverse_holo = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int abs__ab_bottom_solid_light_holo = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int abs__ab_bottom_transparent_dark_holo = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int abs__ab_bottom_transparent_light_holo = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int abs__ab_share_pack_holo_dark = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int abs__ab_share_pack_holo_light = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int abs__ab_solid_dark_holo = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int abs__ab_solid_light_holo = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int abs__ab_solid_shadow_holo = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int abs__ab_stacked_solid_dark_holo = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int abs__ab_stacked_solid_light_holo = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int abs__ab_stacked_transparent_dark_holo = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int abs__ab_stacked_transparent_light_holo = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int abs__ab_transparent_dark_holo = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int abs__ab_transparent_light_holo = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int abs__activated_background_holo_dark = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int abs__activated_background_holo_light = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int abs__btn_cab_done_default_holo_dark = 2130837525;
            
            // aapt resource value: 0x7f020016
            public const int abs__btn_cab_done_default_holo_light = 2130837526;
            
            // aapt resource value: 0x7f020017
            public const int abs__btn_cab_done_focused_holo_dark = 2130837527;
            
            // aapt resource value: 0x7f020018
            public const int abs__btn_cab_done_focused_holo_light = 2130837528;
            
            // aapt resource value: 0x7f020019
            public const int abs__btn_cab_done_holo_dark = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public const int abs__btn_cab_done_holo_light = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public const int abs__btn_cab_done_pressed_holo_dark = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public const int abs__btn_cab_done_pressed_holo_light = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public const int abs__cab_background_bottom_holo_dark = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public const int abs__cab_background_bottom_holo_light = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public const int abs__cab_background_top_holo_dark = 2130837535;
            
            // aapt resource value: 0x7f020020
            public const int abs__cab_background_top_holo_light = 2130837536;
            
            // aapt resource value: 0x7f020021
            public const int abs__dialog_full_holo_dark = 2130837537;
            
            // aapt resource value: 0x7f020022
            public const int abs__dialog_full_holo_light = 2130837538;
            
            // aapt resource value: 0x7f020023
            public const int abs__ic_ab_back_holo_dark = 2130837539;
            
            // aapt resource value: 0x7f020024
            public const int abs__ic_ab_back_holo_light = 2130837540;
            
            // aapt resource value: 0x7f020025
            public const int abs__ic_cab_done_holo_dark = 2130837541;
            
            // aapt resource value: 0x7f020026
            public const int abs__ic_cab_done_holo_light = 2130837542;
            
            // aapt resource value: 0x7f020027
            public const int abs__ic_menu_moreoverflow_holo_dark = 2130837543;
            
            // aapt resource value: 0x7f020028
            public const int abs__ic_menu_moreoverflow_holo_light = 2130837544;
            
            // aapt resource value: 0x7f020029
            public const int abs__ic_menu_moreoverflow_normal_holo_dark = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public const int abs__ic_menu_moreoverflow_normal_holo_light = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public const int abs__ic_menu_share_holo_dark = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public const int abs__ic_menu_share_holo_light = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public const int abs__item_background_holo_dark = 2130837549;
            
            // aapt resource value: 0x7f02002e
            public const int abs__item_background_holo_light = 2130837550;
            
            // aapt resource value: 0x7f02002f
            public const int abs__list_activated_holo = 2130837551;
            
            // aapt resource value: 0x7f020030
            public const int abs__list_divider_holo_dark = 2130837552;
            
            // aapt resource value: 0x7f020031
            public const int abs__list_divider_holo_light = 2130837553;
            
            // aapt resource value: 0x7f020032
            public const int abs__list_focused_holo = 2130837554;
            
            // aapt resource value: 0x7f020033
            public const int abs__list_longpressed_holo = 2130837555;
            
            // aapt resource value: 0x7f020034
            public const int abs__list_pressed_holo_dark = 2130837556;
            
            // aapt resource value: 0x7f020035
            public const int abs__list_pressed_holo_light = 2130837557;
            
            // aapt resource value: 0x7f020036
            public const int abs__list_selector_background_transition_holo_dark = 2130837558;
            
            // aapt resource value: 0x7f020037
            public const int abs__list_selector_background_transition_holo_light = 2130837559;
            
            // aapt resource value: 0x7f020038
            public const int abs__list_selector_disabled_holo_dark = 2130837560;
            
            // aapt resource value: 0x7f020039
            public const int abs__list_selector_disabled_holo_light = 2130837561;
            
            // aapt resource value: 0x7f02003a
            public const int abs__list_selector_holo_dark = 2130837562;
            
            // aapt resource value: 0x7f02003b
            public const int abs__list_selector_holo_light = 2130837563;
            
            // aapt resource value: 0x7f02003c
            public const int abs__menu_dropdown_panel_holo_dark = 2130837564;
            
            // aapt resource value: 0x7f02003d
            public const int abs__menu_dropdown_panel_holo_light = 2130837565;
            
            // aapt resource value: 0x7f02003e
            public const int abs__progress_bg_holo_dark = 2130837566;
            
            // aapt resource value: 0x7f02003f
            public const int abs__progress_bg_holo_light = 2130837567;
            
            // aapt resource value: 0x7f020040
            public const int abs__progress_horizontal_holo_dark = 2130837568;
            
            // aapt resource value: 0x7f020041
            public const int abs__progress_horizontal_holo_light = 2130837569;
            
            // aapt resource value: 0x7f020042
            public const int abs__progress_medium_holo = 2130837570;
            
            // aapt resource value: 0x7f020043
            public const int abs__progress_primary_holo_dark = 2130837571;
            
            // aapt resource value: 0x7f020044
            public const int abs__progress_primary_holo_light = 2130837572;
            
            // aapt resource value: 0x7f020045
            public const int abs__progress_secondary_holo_dark = 2130837573;
            
            // aapt resource value: 0x7f020046
            public const int abs__progress_secondary_holo_light = 2130837574;
            
            // aapt resource value: 0x7f020047
            public const int abs__spinner_48_inner_holo = 2130837575;
            
            // aapt resource value: 0x7f020048
            public const int abs__spinner_48_outer_holo = 2130837576;
            
            // aapt resource value: 0x7f020049
            public const int abs__spinner_ab_default_holo_dark = 2130837577;
            
            // aapt resource value: 0x7f02004a
            public const int abs__spinner_ab_default_holo_light = 2130837578;
            
            // aapt resource value: 0x7f02004b
            public const int abs__spinner_ab_disabled_holo_dark = 2130837579;
            
            // aapt resource value: 0x7f02004c
            public const int abs__spinner_ab_disabled_holo_light = 2130837580;
            
            // aapt resource value: 0x7f02004d
            public const int abs__spinner_ab_focused_holo_dark = 2130837581;
            
            // aapt resource value: 0x7f02004e
            public const int abs__spinner_ab_focused_holo_light = 2130837582;
            
            // aapt resource value: 0x7f02004f
            public const int abs__spinner_ab_holo_dark = 2130837583;
            
            // aapt resource value: 0x7f020050
            public const int abs__spinner_ab_holo_light = 2130837584;
            
            // aapt resource value: 0x7f020051
            public const int abs__spinner_ab_pressed_holo_dark = 2130837585;
            
            // aapt resource value: 0x7f020052
            public const int abs__spinner_ab_pressed_holo_light = 2130837586;
            
            // aapt resource value: 0x7f020053
            public const int abs__tab_indicator_ab_holo = 2130837587;
            
            // aapt resource value: 0x7f020054
            public const int abs__tab_selected_focused_holo = 2130837588;
            
            // aapt resource value: 0x7f020055
            public const int abs__tab_selected_holo = 2130837589;
            
            // aapt resource value: 0x7f020056
            public const int abs__tab_selected_pressed_holo = 2130837590;
            
            // aapt resource value: 0x7f020057
            public const int abs__tab_unselected_pressed_holo = 2130837591;
            
            // aapt resource value: 0x7f020058
            public const int ActionBar_Popup_Pressed_background = 2130837592;
            
            // aapt resource value: 0x7f020059
            public const int add_topic = 2130837593;
            
            // aapt resource value: 0x7f02005a
            public const int blogs = 2130837594;
            
            // aapt resource value: 0x7f02005b
            public const int btn_default_holo_light = 2130837595;
            
            // aapt resource value: 0x7f02005c
            public const int check_box = 2130837596;
            
            // aapt resource value: 0x7f02005d
            public const int check_mark = 2130837597;
            
            // aapt resource value: 0x7f02005e
            public const int create_contact = 2130837598;
            
            // aapt resource value: 0x7f02005f
            public const int default_avatar = 2130837599;
            
            // aapt resource value: 0x7f020060
            public const int delete = 2130837600;
            
            // aapt resource value: 0x7f020061
            public const int delete_grey_disable = 2130837601;
            
            // aapt resource value: 0x7f020062
            public const int delete_grey_enable = 2130837602;
            
            // aapt resource value: 0x7f020063
            public const int edit_text_holo_dark = 2130837603;
            
            // aapt resource value: 0x7f020064
            public const int edit_text_holo_light = 2130837604;
            
            // aapt resource value: 0x7f020065
            public const int emotion_mellow = 2130837605;
            
            // aapt resource value: 0x7f020066
            public const int expander_ic_maximized = 2130837606;
            
            // aapt resource value: 0x7f020067
            public const int expander_ic_minimized = 2130837607;
            
            // aapt resource value: 0x7f020068
            public const int expander_minimized = 2130837608;
            
            // aapt resource value: 0x7f020069
            public const int folder_delete_48x48 = 2130837609;
            
            // aapt resource value: 0x7f02006a
            public const int Follow = 2130837610;
            
            // aapt resource value: 0x7f02006b
            public const int ic_btn_search = 2130837611;
            
            // aapt resource value: 0x7f02006c
            public const int ic_delete_small = 2130837612;
            
            // aapt resource value: 0x7f02006d
            public const int ic_dialog_alert_holo_light = 2130837613;
            
            // aapt resource value: 0x7f02006e
            public const int ic_input_add = 2130837614;
            
            // aapt resource value: 0x7f02006f
            public const int ic_menu_add = 2130837615;
            
            // aapt resource value: 0x7f020070
            public const int ic_menu_attachment = 2130837616;
            
            // aapt resource value: 0x7f020071
            public const int ic_menu_close_clear_cancel = 2130837617;
            
            // aapt resource value: 0x7f020072
            public const int ic_menu_compose = 2130837618;
            
            // aapt resource value: 0x7f020073
            public const int ic_menu_copy_holo_light = 2130837619;
            
            // aapt resource value: 0x7f020074
            public const int ic_menu_delete = 2130837620;
            
            // aapt resource value: 0x7f020075
            public const int ic_menu_edit = 2130837621;
            
            // aapt resource value: 0x7f020076
            public const int ic_menu_login = 2130837622;
            
            // aapt resource value: 0x7f020077
            public const int ic_menu_mark = 2130837623;
            
            // aapt resource value: 0x7f020078
            public const int ic_menu_more = 2130837624;
            
            // aapt resource value: 0x7f020079
            public const int ic_menu_navigation_expand = 2130837625;
            
            // aapt resource value: 0x7f02007a
            public const int ic_menu_navigation_next_item = 2130837626;
            
            // aapt resource value: 0x7f02007b
            public const int ic_menu_notifications = 2130837627;
            
            // aapt resource value: 0x7f02007c
            public const int ic_menu_notifications_disable = 2130837628;
            
            // aapt resource value: 0x7f02007d
            public const int ic_menu_notifications_enable = 2130837629;
            
            // aapt resource value: 0x7f02007e
            public const int ic_menu_save = 2130837630;
            
            // aapt resource value: 0x7f02007f
            public const int ic_menu_selectall_holo_light = 2130837631;
            
            // aapt resource value: 0x7f020080
            public const int ic_menu_send = 2130837632;
            
            // aapt resource value: 0x7f020081
            public const int ic_menu_start_conversation = 2130837633;
            
            // aapt resource value: 0x7f020082
            public const int ic_notification_clear_all = 2130837634;
            
            // aapt resource value: 0x7f020083
            public const int ic_refresh = 2130837635;
            
            // aapt resource value: 0x7f020084
            public const int ic_refresh_inverse = 2130837636;
            
            // aapt resource value: 0x7f020085
            public const int icn_comunity = 2130837637;
            
            // aapt resource value: 0x7f020086
            public const int icn_content_i_follow = 2130837638;
            
            // aapt resource value: 0x7f020087
            public const int icn_magazine = 2130837639;
            
            // aapt resource value: 0x7f020088
            public const int icn_messages = 2130837640;
            
            // aapt resource value: 0x7f020089
            public const int icn_new_content = 2130837641;
            
            // aapt resource value: 0x7f02008a
            public const int icn_patients = 2130837642;
            
            // aapt resource value: 0x7f02008b
            public const int icn_photos = 2130837643;
            
            // aapt resource value: 0x7f02008c
            public const int icn_profile = 2130837644;
            
            // aapt resource value: 0x7f02008d
            public const int icn_surgeons = 2130837645;
            
            // aapt resource value: 0x7f02008e
            public const int Icon = 2130837646;
            
            // aapt resource value: 0x7f02008f
            public const int like_grey = 2130837647;
            
            // aapt resource value: 0x7f020090
            public const int like_pink = 2130837648;
            
            // aapt resource value: 0x7f020091
            public const int list_divider = 2130837649;
            
            // aapt resource value: 0x7f020092
            public const int list_focused_whitepopup_pinkaccent = 2130837650;
            
            // aapt resource value: 0x7f020093
            public const int load_grey = 2130837651;
            
            // aapt resource value: 0x7f020094
            public const int load_white = 2130837652;
            
            // aapt resource value: 0x7f020095
            public const int lock_blue = 2130837653;
            
            // aapt resource value: 0x7f020096
            public const int login_lock = 2130837654;
            
            // aapt resource value: 0x7f020097
            public const int logo = 2130837655;
            
            // aapt resource value: 0x7f020098
            public const int mark_all_read = 2130837656;
            
            // aapt resource value: 0x7f020099
            public const int mark_selected_read = 2130837657;
            
            // aapt resource value: 0x7f02009a
            public const int mark_selected_unread = 2130837658;
            
            // aapt resource value: 0x7f02009b
            public const int menu_arrow = 2130837659;
            
            // aapt resource value: 0x7f02009c
            public const int menu_dropdown_panel_whitepopup_pinkaccent = 2130837660;
            
            // aapt resource value: 0x7f02009d
            public const int menu_more_options = 2130837661;
            
            // aapt resource value: 0x7f02009e
            public const int move_folder = 2130837662;
            
            // aapt resource value: 0x7f02009f
            public const int msg_attache = 2130837663;
            
            // aapt resource value: 0x7f0200a0
            public const int msg_cancel = 2130837664;
            
            // aapt resource value: 0x7f0200a1
            public const int msg_save = 2130837665;
            
            // aapt resource value: 0x7f0200a2
            public const int msg_send = 2130837666;
            
            // aapt resource value: 0x7f0200a3
            public const int nav_go_bottom = 2130837667;
            
            // aapt resource value: 0x7f0200a4
            public const int nav_go_top = 2130837668;
            
            // aapt resource value: 0x7f0200a5
            public const int new_conversation = 2130837669;
            
            // aapt resource value: 0x7f0200a6
            public const int no_image = 2130837670;
            
            // aapt resource value: 0x7f0200a7
            public const int no_photo_big = 2130837671;
            
            // aapt resource value: 0x7f0200a8
            public const int no_photo_small = 2130837672;
            
            // aapt resource value: 0x7f0200a9
            public const int notification = 2130837673;
            
            // aapt resource value: 0x7f0200aa
            public const int notification_background = 2130837674;
            
            // aapt resource value: 0x7f0200ab
            public const int notifications_disable = 2130837675;
            
            // aapt resource value: 0x7f0200ac
            public const int notifications_enable = 2130837676;
            
            // aapt resource value: 0x7f0200ad
            public const int order_grid_grey = 2130837677;
            
            // aapt resource value: 0x7f0200ae
            public const int order_grid_white = 2130837678;
            
            // aapt resource value: 0x7f0200af
            public const int order_list_grey = 2130837679;
            
            // aapt resource value: 0x7f0200b0
            public const int order_list_white = 2130837680;
            
            // aapt resource value: 0x7f0200b1
            public const int photos = 2130837681;
            
            // aapt resource value: 0x7f0200b2
            public const int post_quote_container_top = 2130837682;
            
            // aapt resource value: 0x7f0200b3
            public const int post_reply_container_gray = 2130837683;
            
            // aapt resource value: 0x7f0200b4
            public const int pressed_background_whitepopup_pinkaccent = 2130837684;
            
            // aapt resource value: 0x7f0200b5
            public const int profile_activity = 2130837685;
            
            // aapt resource value: 0x7f0200b6
            public const int rate_star_med_off_holo_light = 2130837686;
            
            // aapt resource value: 0x7f0200b7
            public const int rate_star_med_on_holo_light = 2130837687;
            
            // aapt resource value: 0x7f0200b8
            public const int rate_star_small_off_holo_light = 2130837688;
            
            // aapt resource value: 0x7f0200b9
            public const int rate_star_small_on_holo_light = 2130837689;
            
            // aapt resource value: 0x7f0200ba
            public const int reply = 2130837690;
            
            // aapt resource value: 0x7f0200bb
            public const int report = 2130837691;
            
            // aapt resource value: 0x7f0200bc
            public const int report_grey_disable = 2130837692;
            
            // aapt resource value: 0x7f0200bd
            public const int report_grey_enable = 2130837693;
            
            // aapt resource value: 0x7f0200be
            public const int search = 2130837694;
            
            // aapt resource value: 0x7f0200bf
            public const int selectable_background_whitepopup_pinkaccent = 2130837695;
            
            // aapt resource value: 0x7f0200c0
            public const int splash = 2130837696;
            
            // aapt resource value: 0x7f0200c1
            public const int star_dark_grey = 2130837697;
            
            // aapt resource value: 0x7f0200c2
            public const int star_grey = 2130837698;
            
            // aapt resource value: 0x7f0200c3
            public const int star_pink = 2130837699;
            
            // aapt resource value: 0x7f0200c4
            public const int star_white = 2130837700;
            
            // aapt resource value: 0x7f0200c5
            public const int sub_forum_connector = 2130837701;
            
            // aapt resource value: 0x7f0200c6
            public const int tab_indicator_ab_whitepopup_pinkaccent = 2130837702;
            
            // aapt resource value: 0x7f0200c7
            public const int tab_selected_focused_whitepopup_pinkaccent = 2130837703;
            
            // aapt resource value: 0x7f0200c8
            public const int tab_selected_pressed_whitepopup_pinkaccent = 2130837704;
            
            // aapt resource value: 0x7f0200c9
            public const int tab_selected_whitepopup_pinkaccent = 2130837705;
            
            // aapt resource value: 0x7f0200ca
            public const int tab_unselected_focused_whitepopup_pinkaccent = 2130837706;
            
            // aapt resource value: 0x7f0200cb
            public const int tab_unselected_pressed_whitepopup_pinkaccent = 2130837707;
            
            // aapt resource value: 0x7f0200cc
            public const int textfield_activated_holo_dark = 2130837708;
            
            // aapt resource value: 0x7f0200cd
            public const int textfield_activated_holo_light = 2130837709;
            
            // aapt resource value: 0x7f0200ce
            public const int textfield_default_holo_dark = 2130837710;
            
            // aapt resource value: 0x7f0200cf
            public const int textfield_default_holo_light = 2130837711;
            
            // aapt resource value: 0x7f0200d0
            public const int textfield_disabled_focused_holo_dark = 2130837712;
            
            // aapt resource value: 0x7f0200d1
            public const int textfield_disabled_focused_holo_light = 2130837713;
            
            // aapt resource value: 0x7f0200d2
            public const int textfield_disabled_holo_dark = 2130837714;
            
            // aapt resource value: 0x7f0200d3
            public const int textfield_disabled_holo_light = 2130837715;
            
            // aapt resource value: 0x7f0200d4
            public const int textfield_focused_holo_dark = 2130837716;
            
            // aapt resource value: 0x7f0200d5
            public const int textfield_focused_holo_light = 2130837717;
            
            // aapt resource value: 0x7f0200d6
            public const int UnFollow = 2130837718;
            
            // aapt resource value: 0x7f0200d7
            public const int action_compose = 2130837719;
            
            // aapt resource value: 0x7f0200d8
            public const int action_discard = 2130837720;
            
            // aapt resource value: 0x7f0200d9
            public const int action_new = 2130837721;
            
            // aapt resource value: 0x7f0200da
            public const int action_search = 2130837722;
            
            // aapt resource value: 0x7f0200db
            public const int collections_cloud = 2130837723;
            
            // aapt resource value: 0x7f0200dc
            public const int communication_chat = 2130837724;
            
            // aapt resource value: 0x7f0200dd
            public const int content_attachment = 2130837725;
            
            // aapt resource value: 0x7f0200de
            public const int content_copy = 2130837726;
            
            // aapt resource value: 0x7f0200df
            public const int content_edit = 2130837727;
            
            // aapt resource value: 0x7f0200e0
            public const int content_flag = 2130837728;
            
            // aapt resource value: 0x7f0200e1
            public const int content_new = 2130837729;
            
            // aapt resource value: 0x7f0200e2
            public const int content_paste = 2130837730;
            
            // aapt resource value: 0x7f0200e3
            public const int content_read = 2130837731;
            
            // aapt resource value: 0x7f0200e4
            public const int content_refresh = 2130837732;
            
            // aapt resource value: 0x7f0200e5
            public const int empty = 2130837733;
            
            // aapt resource value: 0x7f0200e6
            public const int favorite_black_small = 2130837734;
            
            // aapt resource value: 0x7f0200e7
            public const int favorite_char_small = 2130837735;
            
            // aapt resource value: 0x7f0200e8
            public const int follow = 2130837736;
            
            // aapt resource value: 0x7f0200e9
            public const int ic1_star_empty = 2130837737;
            
            // aapt resource value: 0x7f0200ea
            public const int ic1_star_full = 2130837738;
            
            // aapt resource value: 0x7f0200eb
            public const int ic_action_locked_48 = 2130837739;
            
            // aapt resource value: 0x7f0200ec
            public const int ic_action_mark_read_48 = 2130837740;
            
            // aapt resource value: 0x7f0200ed
            public const int ic_action_notification_important_48 = 2130837741;
            
            // aapt resource value: 0x7f0200ee
            public const int ic_action_star_dark = 2130837742;
            
            // aapt resource value: 0x7f0200ef
            public const int ic_menu_favorite_dark = 2130837743;
            
            // aapt resource value: 0x7f0200f0
            public const int ic_messenger = 2130837744;
            
            // aapt resource value: 0x7f0200f1
            public const int ic_nav = 2130837745;
            
            // aapt resource value: 0x7f0200f2
            public const int ic_trash = 2130837746;
            
            // aapt resource value: 0x7f0200f3
            public const int list_item_selector = 2130837747;
            
            // aapt resource value: 0x7f0200f4
            public const int list_item_selector_title = 2130837748;
            
            // aapt resource value: 0x7f0200f5
            public const int listview_divider = 2130837749;
            
            // aapt resource value: 0x7f0200f6
            public const int menu_icon_community = 2130837750;
            
            // aapt resource value: 0x7f0200f7
            public const int menu_icon_content_i_follow = 2130837751;
            
            // aapt resource value: 0x7f0200f8
            public const int menu_icon_messenger = 2130837752;
            
            // aapt resource value: 0x7f0200f9
            public const int menu_icon_myprofile = 2130837753;
            
            // aapt resource value: 0x7f0200fa
            public const int menu_icon_new_content = 2130837754;
            
            // aapt resource value: 0x7f0200fb
            public const int messengericon = 2130837755;
            
            // aapt resource value: 0x7f0200fc
            public const int myfollows = 2130837756;
            
            // aapt resource value: 0x7f0200fd
            public const int navigation_accept = 2130837757;
            
            // aapt resource value: 0x7f0200fe
            public const int navigation_cancel = 2130837758;
            
            // aapt resource value: 0x7f0200ff
            public const int no_profile_image_happy_large = 2130837759;
            
            // aapt resource value: 0x7f020100
            public const int selector_checkbox = 2130837760;
            
            // aapt resource value: 0x7f020101
            public const int selector_checkbox_selected = 2130837761;
            
            // aapt resource value: 0x7f020102
            public const int social_notifications = 2130837762;
            
            // aapt resource value: 0x7f020103
            public const int thumbs_down = 2130837763;
            
            // aapt resource value: 0x7f020104
            public const int thumbs_up = 2130837764;
            
            // aapt resource value: 0x7f020105
            public const int toggle_star = 2130837765;
            
            // aapt resource value: 0x7f020106
            public const int toggle_star_fill = 2130837766;
            
            // aapt resource value: 0x7f020107
            public const int unfollow = 2130837767;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public class Id {
            
            // aapt resource value: 0x7f05003d
            public const int AttachmentsHorizontalScrollView = 2131034173;
            
            // aapt resource value: 0x7f050037
            public const int CategoriesListView = 2131034167;
            
            // aapt resource value: 0x7f050044
            public const int Content = 2131034180;
            
            // aapt resource value: 0x7f050064
            public const int ExpanderLayout = 2131034212;
            
            // aapt resource value: 0x7f050062
            public const int FirstSubForumLayout = 2131034210;
            
            // aapt resource value: 0x7f050016
            public const int GenereratedPostContentViewId = 2131034134;
            
            // aapt resource value: 0x7f0500b7
            public const int LastPostContent = 2131034295;
            
            // aapt resource value: 0x7f0500b3
            public const int LastPostTimestamp = 2131034291;
            
            // aapt resource value: 0x7f0500b2
            public const int LastPosterName = 2131034290;
            
            // aapt resource value: 0x7f0500b1
            public const int LastPosterPhoto = 2131034289;
            
            // aapt resource value: 0x7f05008b
            public const int LikeImageView = 2131034251;
            
            // aapt resource value: 0x7f050072
            public const int LoadMoreTextView = 2131034226;
            
            // aapt resource value: 0x7f050082
            public const int MainSlidingMenu = 2131034242;
            
            // aapt resource value: 0x7f050031
            public const int MarginLayout = 2131034161;
            
            // aapt resource value: 0x7f050015
            public const int MemberId = 2131034133;
            
            // aapt resource value: 0x7f050084
            public const int MenuFrame = 2131034244;
            
            // aapt resource value: 0x7f050045
            public const int MessageContent = 2131034181;
            
            // aapt resource value: 0x7f050038
            public const int Name = 2131034168;
            
            // aapt resource value: 0x7f050053
            public const int NewMessages = 2131034195;
            
            // aapt resource value: 0x7f050056
            public const int NewMessagesLayout = 2131034198;
            
            // aapt resource value: 0x7f0500a1
            public const int Photo = 2131034273;
            
            // aapt resource value: 0x7f05003e
            public const int PostAttachmentsContainer = 2131034174;
            
            // aapt resource value: 0x7f05004e
            public const int PostContentContainer = 2131034190;
            
            // aapt resource value: 0x7f05004d
            public const int PostTimestamp = 2131034189;
            
            // aapt resource value: 0x7f050033
            public const int PosterName = 2131034163;
            
            // aapt resource value: 0x7f050032
            public const int PosterPhoto = 2131034162;
            
            // aapt resource value: 0x7f0500ab
            public const int ProgressBarSubForums = 2131034283;
            
            // aapt resource value: 0x7f0500b5
            public const int RepliesCount = 2131034293;
            
            // aapt resource value: 0x7f0500b6
            public const int RepliesCountTitle = 2131034294;
            
            // aapt resource value: 0x7f0500b4
            public const int RepliesLayout = 2131034292;
            
            // aapt resource value: 0x7f05008d
            public const int SignatureContainer = 2131034253;
            
            // aapt resource value: 0x7f0500ac
            public const int SubForumColapse = 2131034284;
            
            // aapt resource value: 0x7f0500ad
            public const int SubForumColapseImage = 2131034285;
            
            // aapt resource value: 0x7f050066
            public const int SubForumExpander = 2131034214;
            
            // aapt resource value: 0x7f050061
            public const int SubForumLayout = 2131034209;
            
            // aapt resource value: 0x7f050060
            public const int SubForumLayoutRoot = 2131034208;
            
            // aapt resource value: 0x7f050063
            public const int SubForumName = 2131034211;
            
            // aapt resource value: 0x7f050068
            public const int SubForumView = 2131034216;
            
            // aapt resource value: 0x7f050065
            public const int SubForumsCount = 2131034213;
            
            // aapt resource value: 0x7f0500aa
            public const int SubForumsList = 2131034282;
            
            // aapt resource value: 0x7f050049
            public const int TimeStamp = 2131034185;
            
            // aapt resource value: 0x7f0500a5
            public const int TopicCreatedTimestamp = 2131034277;
            
            // aapt resource value: 0x7f0500a4
            public const int TopicOwnerName = 2131034276;
            
            // aapt resource value: 0x7f0500a3
            public const int TopicOwnerPhoto = 2131034275;
            
            // aapt resource value: 0x7f050054
            public const int TotalMessages = 2131034196;
            
            // aapt resource value: 0x7f050057
            public const int TotalMessagesLayout = 2131034199;
            
            // aapt resource value: 0x7f0500a2
            public const int TotalPosts = 2131034274;
            
            // aapt resource value: 0x7f050048
            public const int UserName = 2131034184;
            
            // aapt resource value: 0x7f050047
            public const int UserPhoto = 2131034183;
            
            // aapt resource value: 0x7f050029
            public const int abs__action_bar = 2131034153;
            
            // aapt resource value: 0x7f050028
            public const int abs__action_bar_container = 2131034152;
            
            // aapt resource value: 0x7f050018
            public const int abs__action_bar_subtitle = 2131034136;
            
            // aapt resource value: 0x7f050017
            public const int abs__action_bar_title = 2131034135;
            
            // aapt resource value: 0x7f05002a
            public const int abs__action_context_bar = 2131034154;
            
            // aapt resource value: 0x7f050011
            public const int abs__action_menu_divider = 2131034129;
            
            // aapt resource value: 0x7f050012
            public const int abs__action_menu_presenter = 2131034130;
            
            // aapt resource value: 0x7f05002d
            public const int abs__action_mode_bar = 2131034157;
            
            // aapt resource value: 0x7f05002c
            public const int abs__action_mode_bar_stub = 2131034156;
            
            // aapt resource value: 0x7f05001b
            public const int abs__action_mode_close_button = 2131034139;
            
            // aapt resource value: 0x7f05001c
            public const int abs__activity_chooser_view_content = 2131034140;
            
            // aapt resource value: 0x7f050025
            public const int abs__checkbox = 2131034149;
            
            // aapt resource value: 0x7f050024
            public const int abs__content = 2131034148;
            
            // aapt resource value: 0x7f05001f
            public const int abs__default_activity_button = 2131034143;
            
            // aapt resource value: 0x7f05001d
            public const int abs__expand_activities_button = 2131034141;
            
            // aapt resource value: 0x7f05000f
            public const int abs__home = 2131034127;
            
            // aapt resource value: 0x7f050021
            public const int abs__icon = 2131034145;
            
            // aapt resource value: 0x7f05001e
            public const int abs__image = 2131034142;
            
            // aapt resource value: 0x7f050019
            public const int abs__imageButton = 2131034137;
            
            // aapt resource value: 0x7f050020
            public const int abs__list_item = 2131034144;
            
            // aapt resource value: 0x7f050013
            public const int abs__progress_circular = 2131034131;
            
            // aapt resource value: 0x7f050014
            public const int abs__progress_horizontal = 2131034132;
            
            // aapt resource value: 0x7f050027
            public const int abs__radio = 2131034151;
            
            // aapt resource value: 0x7f050026
            public const int abs__shortcut = 2131034150;
            
            // aapt resource value: 0x7f05002b
            public const int abs__split_action_bar = 2131034155;
            
            // aapt resource value: 0x7f05001a
            public const int abs__textButton = 2131034138;
            
            // aapt resource value: 0x7f050022
            public const int abs__title = 2131034146;
            
            // aapt resource value: 0x7f050023
            public const int abs__titleDivider = 2131034147;
            
            // aapt resource value: 0x7f050010
            public const int abs__up = 2131034128;
            
            // aapt resource value: 0x7f050088
            public const int attachmentsHorizontalScrollView = 2131034248;
            
            // aapt resource value: 0x7f050075
            public const int bottomToolbarLayout = 2131034229;
            
            // aapt resource value: 0x7f05008e
            public const int buttonCancel = 2131034254;
            
            // aapt resource value: 0x7f05009a
            public const int buttonRegister = 2131034266;
            
            // aapt resource value: 0x7f05007f
            public const int buttonRegistration = 2131034239;
            
            // aapt resource value: 0x7f05008f
            public const int buttonReport = 2131034255;
            
            // aapt resource value: 0x7f05009b
            public const int buttonResetPassword = 2131034267;
            
            // aapt resource value: 0x7f0500a7
            public const int buttonSave = 2131034279;
            
            // aapt resource value: 0x7f050036
            public const int categoriesTitleTextView = 2131034166;
            
            // aapt resource value: 0x7f050077
            public const int centerDivider = 2131034231;
            
            // aapt resource value: 0x7f050058
            public const int checkBoxAnonymus = 2131034200;
            
            // aapt resource value: 0x7f050043
            public const int checkBoxItemSelected = 2131034179;
            
            // aapt resource value: 0x7f050042
            public const int contentEditText = 2131034178;
            
            // aapt resource value: 0x7f050069
            public const int customdivider = 2131034217;
            
            // aapt resource value: 0x7f0500c4
            public const int dialog_root = 2131034308;
            
            // aapt resource value: 0x7f05000e
            public const int disableHome = 2131034126;
            
            // aapt resource value: 0x7f050094
            public const int editTextEmail = 2131034260;
            
            // aapt resource value: 0x7f05007b
            public const int editTextPassword = 2131034235;
            
            // aapt resource value: 0x7f050098
            public const int editTextPasswordConfirmation = 2131034264;
            
            // aapt resource value: 0x7f05004c
            public const int editTextPost = 2131034188;
            
            // aapt resource value: 0x7f0500b0
            public const int editTextTopic = 2131034288;
            
            // aapt resource value: 0x7f0500af
            public const int editTextTopicName = 2131034287;
            
            // aapt resource value: 0x7f05007a
            public const int editTextUserName = 2131034234;
            
            // aapt resource value: 0x7f050092
            public const int fieldsVerticalLayout = 2131034258;
            
            // aapt resource value: 0x7f050052
            public const int findUserContentButton = 2131034194;
            
            // aapt resource value: 0x7f050055
            public const int folderListView = 2131034197;
            
            // aapt resource value: 0x7f05004f
            public const int folderNameEditText = 2131034191;
            
            // aapt resource value: 0x7f05005e
            public const int followImageView = 2131034206;
            
            // aapt resource value: 0x7f05005d
            public const int forumListItemView = 2131034205;
            
            // aapt resource value: 0x7f050080
            public const int fragmentContainer = 2131034240;
            
            // aapt resource value: 0x7f050003
            public const int fullscreen = 2131034115;
            
            // aapt resource value: 0x7f05000b
            public const int homeAsUp = 2131034123;
            
            // aapt resource value: 0x7f05003b
            public const int imageButtonAttachments = 2131034171;
            
            // aapt resource value: 0x7f050039
            public const int imageButtonCancel = 2131034169;
            
            // aapt resource value: 0x7f05004a
            public const int imageButtonDelete = 2131034186;
            
            // aapt resource value: 0x7f050089
            public const int imageButtonFollow = 2131034249;
            
            // aapt resource value: 0x7f050078
            public const int imageButtonGoBottom = 2131034232;
            
            // aapt resource value: 0x7f050076
            public const int imageButtonGoTop = 2131034230;
            
            // aapt resource value: 0x7f05004b
            public const int imageButtonReport = 2131034187;
            
            // aapt resource value: 0x7f05003a
            public const int imageButtonSave = 2131034170;
            
            // aapt resource value: 0x7f05003c
            public const int imageButtonSend = 2131034172;
            
            // aapt resource value: 0x7f050071
            public const int imagePreview = 2131034225;
            
            // aapt resource value: 0x7f050085
            public const int imageView = 2131034245;
            
            // aapt resource value: 0x7f05006e
            public const int imageView1 = 2131034222;
            
            // aapt resource value: 0x7f050093
            public const int imageViewEmail = 2131034259;
            
            // aapt resource value: 0x7f05006b
            public const int imageViewListHeader = 2131034219;
            
            // aapt resource value: 0x7f0500a0
            public const int imageViewMore = 2131034272;
            
            // aapt resource value: 0x7f050096
            public const int imageViewPassword = 2131034262;
            
            // aapt resource value: 0x7f050097
            public const int imageViewPasswordConfrimation = 2131034263;
            
            // aapt resource value: 0x7f050095
            public const int imageViewUserName = 2131034261;
            
            // aapt resource value: 0x7f050070
            public const int image_dialog_root = 2131034224;
            
            // aapt resource value: 0x7f0500bb
            public const int lastStatusGroup = 2131034299;
            
            // aapt resource value: 0x7f050000
            public const int left = 2131034112;
            
            // aapt resource value: 0x7f05006a
            public const int linearLayoutHeader = 2131034218;
            
            // aapt resource value: 0x7f050007
            public const int listMode = 2131034119;
            
            // aapt resource value: 0x7f05007c
            public const int loginButton = 2131034236;
            
            // aapt resource value: 0x7f050079
            public const int loginImageView = 2131034233;
            
            // aapt resource value: 0x7f050002
            public const int margin = 2131034114;
            
            // aapt resource value: 0x7f0500c2
            public const int nameTextView = 2131034306;
            
            // aapt resource value: 0x7f050006
            public const int normal = 2131034118;
            
            // aapt resource value: 0x7f05002f
            public const int notificationsButton = 2131034159;
            
            // aapt resource value: 0x7f05002e
            public const int notificationsText = 2131034158;
            
            // aapt resource value: 0x7f050040
            public const int otherRecipientsAutoCompleteTextView = 2131034176;
            
            // aapt resource value: 0x7f0500c3
            public const int overviewTextView = 2131034307;
            
            // aapt resource value: 0x7f05008a
            public const int posteByLabelTextView = 2131034250;
            
            // aapt resource value: 0x7f0500be
            public const int profileHeaderContainer = 2131034302;
            
            // aapt resource value: 0x7f0500bf
            public const int profileTabContainer = 2131034303;
            
            // aapt resource value: 0x7f050074
            public const int progressBar = 2131034228;
            
            // aapt resource value: 0x7f050051
            public const int progressBar1 = 2131034193;
            
            // aapt resource value: 0x7f05008c
            public const int progressBarLike = 2131034252;
            
            // aapt resource value: 0x7f050030
            public const int progressBarLoadNotifications = 2131034160;
            
            // aapt resource value: 0x7f050081
            public const int progressBarLoading = 2131034241;
            
            // aapt resource value: 0x7f05005a
            public const int radioButton1 = 2131034202;
            
            // aapt resource value: 0x7f05005b
            public const int radioButton2 = 2131034203;
            
            // aapt resource value: 0x7f05005c
            public const int radioButton3 = 2131034204;
            
            // aapt resource value: 0x7f050059
            public const int radioGroup1 = 2131034201;
            
            // aapt resource value: 0x7f05003f
            public const int recipientNameAutoCompleteTextView = 2131034175;
            
            // aapt resource value: 0x7f05007d
            public const int relativeLayout1 = 2131034237;
            
            // aapt resource value: 0x7f050090
            public const int reportMessage = 2131034256;
            
            // aapt resource value: 0x7f050001
            public const int right = 2131034113;
            
            // aapt resource value: 0x7f0500ae
            public const int sampleTextView = 2131034286;
            
            // aapt resource value: 0x7f050091
            public const int scrollView = 2131034257;
            
            // aapt resource value: 0x7f050004
            public const int selected_view = 2131034116;
            
            // aapt resource value: 0x7f05000d
            public const int showCustom = 2131034125;
            
            // aapt resource value: 0x7f05000a
            public const int showHome = 2131034122;
            
            // aapt resource value: 0x7f05000c
            public const int showTitle = 2131034124;
            
            // aapt resource value: 0x7f0500a8
            public const int slidingmenumain = 2131034280;
            
            // aapt resource value: 0x7f05006f
            public const int space1 = 2131034223;
            
            // aapt resource value: 0x7f0500a9
            public const int subForumView = 2131034281;
            
            // aapt resource value: 0x7f050067
            public const int subForumViewStub = 2131034215;
            
            // aapt resource value: 0x7f050041
            public const int subjectEditText = 2131034177;
            
            // aapt resource value: 0x7f050008
            public const int tabMode = 2131034120;
            
            // aapt resource value: 0x7f050086
            public const int textView = 2131034246;
            
            // aapt resource value: 0x7f05006d
            public const int textView1 = 2131034221;
            
            // aapt resource value: 0x7f050035
            public const int textViewAnnouncementDetails = 2131034165;
            
            // aapt resource value: 0x7f050034
            public const int textViewAnnouncementTitle = 2131034164;
            
            // aapt resource value: 0x7f05009f
            public const int textViewBraketClosing = 2131034271;
            
            // aapt resource value: 0x7f05009d
            public const int textViewBreaket = 2131034269;
            
            // aapt resource value: 0x7f05009c
            public const int textViewDataType = 2131034268;
            
            // aapt resource value: 0x7f050087
            public const int textViewExtra = 2131034247;
            
            // aapt resource value: 0x7f0500c0
            public const int textViewHeader = 2131034304;
            
            // aapt resource value: 0x7f05006c
            public const int textViewListHeader = 2131034220;
            
            // aapt resource value: 0x7f0500b9
            public const int textViewMemberSinceDate = 2131034297;
            
            // aapt resource value: 0x7f050050
            public const int textViewNoTopics = 2131034192;
            
            // aapt resource value: 0x7f05007e
            public const int textViewRegistration = 2131034238;
            
            // aapt resource value: 0x7f05009e
            public const int textViewResultsCount = 2131034270;
            
            // aapt resource value: 0x7f0500bd
            public const int textViewStatusAttributes = 2131034301;
            
            // aapt resource value: 0x7f0500bc
            public const int textViewStatusText = 2131034300;
            
            // aapt resource value: 0x7f050099
            public const int textViewTos = 2131034265;
            
            // aapt resource value: 0x7f0500b8
            public const int textViewUserName = 2131034296;
            
            // aapt resource value: 0x7f0500a6
            public const int toggleButtonSignatures = 2131034278;
            
            // aapt resource value: 0x7f050073
            public const int topToolbarLayout = 2131034227;
            
            // aapt resource value: 0x7f050009
            public const int useLogo = 2131034121;
            
            // aapt resource value: 0x7f050046
            public const int userLayout = 2131034182;
            
            // aapt resource value: 0x7f0500ba
            public const int userPictureImageView = 2131034298;
            
            // aapt resource value: 0x7f0500c1
            public const int valueTextView = 2131034305;
            
            // aapt resource value: 0x7f050083
            public const int versionCode = 2131034243;
            
            // aapt resource value: 0x7f05005f
            public const int verticalDivider = 2131034207;
            
            // aapt resource value: 0x7f0500c5
            public const int webView = 2131034309;
            
            // aapt resource value: 0x7f050005
            public const int wrap_content = 2131034117;
            
            // aapt resource value: 0x7f0500c6
            public const int AddAttachmentButton = 2131034310;
            
            // aapt resource value: 0x7f0500c7
            public const int attachments_container = 2131034311;
            
            // aapt resource value: 0x7f0500c8
            public const int attachments_scroll = 2131034312;
            
            // aapt resource value: 0x7f0500c9
            public const int attachmentsContainerView = 2131034313;
            
            // aapt resource value: 0x7f0500ca
            public const int BackButton = 2131034314;
            
            // aapt resource value: 0x7f0500cb
            public const int buttonSignIn = 2131034315;
            
            // aapt resource value: 0x7f0500cc
            public const int CollapseSubforumsLayout = 2131034316;
            
            // aapt resource value: 0x7f0500cd
            public const int CountSubForumsTextView = 2131034317;
            
            // aapt resource value: 0x7f0500ce
            public const int CustomDivider = 2131034318;
            
            // aapt resource value: 0x7f0500cf
            public const int EmailEdit = 2131034319;
            
            // aapt resource value: 0x7f0500d0
            public const int EmailValidImage = 2131034320;
            
            // aapt resource value: 0x7f0500d1
            public const int etFolderName = 2131034321;
            
            // aapt resource value: 0x7f0500d2
            public const int ExpanderView = 2131034322;
            
            // aapt resource value: 0x7f0500d3
            public const int FirstSubForumTitleText = 2131034323;
            
            // aapt resource value: 0x7f0500d4
            public const int folder_new_count = 2131034324;
            
            // aapt resource value: 0x7f0500d5
            public const int folder_total_count = 2131034325;
            
            // aapt resource value: 0x7f0500d6
            public const int folderListDialogFolderList = 2131034326;
            
            // aapt resource value: 0x7f0500d7
            public const int follow_icon = 2131034327;
            
            // aapt resource value: 0x7f0500d8
            public const int FollowImageView = 2131034328;
            
            // aapt resource value: 0x7f0500d9
            public const int followLayout = 2131034329;
            
            // aapt resource value: 0x7f0500da
            public const int FollowTopicButton = 2131034330;
            
            // aapt resource value: 0x7f0500db
            public const int footer_layout = 2131034331;
            
            // aapt resource value: 0x7f0500dc
            public const int footer_naviation_button = 2131034332;
            
            // aapt resource value: 0x7f0500dd
            public const int forgotPassword = 2131034333;
            
            // aapt resource value: 0x7f0500de
            public const int header_image = 2131034334;
            
            // aapt resource value: 0x7f0500df
            public const int header_layout = 2131034335;
            
            // aapt resource value: 0x7f0500e0
            public const int header_naviation_button = 2131034336;
            
            // aapt resource value: 0x7f0500e1
            public const int header_text = 2131034337;
            
            // aapt resource value: 0x7f0500e2
            public const int HorizontalScrollViewAttachments = 2131034338;
            
            // aapt resource value: 0x7f0500e3
            public const int imageViewPosterIcon = 2131034339;
            
            // aapt resource value: 0x7f0500e4
            public const int ImgAvatar = 2131034340;
            
            // aapt resource value: 0x7f0500e5
            public const int last_text_preview = 2131034341;
            
            // aapt resource value: 0x7f0500e6
            public const int last_user_name = 2131034342;
            
            // aapt resource value: 0x7f0500e7
            public const int last_user_pic = 2131034343;
            
            // aapt resource value: 0x7f0500e8
            public const int last_user_time = 2131034344;
            
            // aapt resource value: 0x7f0500e9
            public const int LastPosterTime = 2131034345;
            
            // aapt resource value: 0x7f0500ea
            public const int like_image = 2131034346;
            
            // aapt resource value: 0x7f0500eb
            public const int LinearLayoutAttachmentsContainer = 2131034347;
            
            // aapt resource value: 0x7f0500ec
            public const int linearLayoutMargin = 2131034348;
            
            // aapt resource value: 0x7f0500ed
            public const int listItemConversationMesg_contentContainer = 2131034349;
            
            // aapt resource value: 0x7f0500ee
            public const int main_menu_frame = 2131034350;
            
            // aapt resource value: 0x7f0500ef
            public const int main_menu_version_name_textview = 2131034351;
            
            // aapt resource value: 0x7f0500f0
            public const int member_pic = 2131034352;
            
            // aapt resource value: 0x7f0500f1
            public const int MemberIdTagId = 2131034353;
            
            // aapt resource value: 0x7f0500f2
            public const int menuListItemAdditionalData = 2131034354;
            
            // aapt resource value: 0x7f0500f3
            public const int menuListItemImage = 2131034355;
            
            // aapt resource value: 0x7f0500f4
            public const int menuListItemText = 2131034356;
            
            // aapt resource value: 0x7f0500f5
            public const int nameField = 2131034357;
            
            // aapt resource value: 0x7f0500f6
            public const int PasseordValidImage = 2131034358;
            
            // aapt resource value: 0x7f0500f7
            public const int PasswordConfirmationEdit = 2131034359;
            
            // aapt resource value: 0x7f0500f8
            public const int PasswordConfirmationValidImage = 2131034360;
            
            // aapt resource value: 0x7f0500f9
            public const int PasswordEdit = 2131034361;
            
            // aapt resource value: 0x7f0500fa
            public const int passwordText = 2131034362;
            
            // aapt resource value: 0x7f0500fb
            public const int post_text_container = 2131034363;
            
            // aapt resource value: 0x7f0500fc
            public const int PostButton = 2131034364;
            
            // aapt resource value: 0x7f0500fd
            public const int poster_name = 2131034365;
            
            // aapt resource value: 0x7f0500fe
            public const int PostReportCancelButton = 2131034366;
            
            // aapt resource value: 0x7f0500ff
            public const int PostReportSendButton = 2131034367;
            
            // aapt resource value: 0x7f050100
            public const int progress_bar_like = 2131034368;
            
            // aapt resource value: 0x7f050101
            public const int RegisterCancelButton = 2131034369;
            
            // aapt resource value: 0x7f050102
            public const int RegisterNewAccountButton = 2131034370;
            
            // aapt resource value: 0x7f050103
            public const int RegistrationScrollView = 2131034371;
            
            // aapt resource value: 0x7f050104
            public const int replies_count = 2131034372;
            
            // aapt resource value: 0x7f050105
            public const int replies_title = 2131034373;
            
            // aapt resource value: 0x7f050106
            public const int report_cancel = 2131034374;
            
            // aapt resource value: 0x7f050107
            public const int report_ok = 2131034375;
            
            // aapt resource value: 0x7f050108
            public const int reportText = 2131034376;
            
            // aapt resource value: 0x7f050109
            public const int ReportTextEdit = 2131034377;
            
            // aapt resource value: 0x7f05010a
            public const int search_data_type_text_view = 2131034378;
            
            // aapt resource value: 0x7f05010b
            public const int search_result_member_photo = 2131034379;
            
            // aapt resource value: 0x7f05010c
            public const int search_total_results_text_view = 2131034380;
            
            // aapt resource value: 0x7f05010d
            public const int selector_checkbox = 2131034381;
            
            // aapt resource value: 0x7f05010e
            public const int signature_container = 2131034382;
            
            // aapt resource value: 0x7f05010f
            public const int subforum_name = 2131034383;
            
            // aapt resource value: 0x7f050110
            public const int SubForumRootLayout = 2131034384;
            
            // aapt resource value: 0x7f050111
            public const int SubForumsGridView = 2131034385;
            
            // aapt resource value: 0x7f050112
            public const int SubForumsStub = 2131034386;
            
            // aapt resource value: 0x7f050113
            public const int SubForumsVisibleLayout = 2131034387;
            
            // aapt resource value: 0x7f050114
            public const int text_preview = 2131034388;
            
            // aapt resource value: 0x7f050115
            public const int textViewContent = 2131034389;
            
            // aapt resource value: 0x7f050116
            public const int textViewLastPostDate = 2131034390;
            
            // aapt resource value: 0x7f050117
            public const int textViewMessageContent = 2131034391;
            
            // aapt resource value: 0x7f050118
            public const int textViewPosterName = 2131034392;
            
            // aapt resource value: 0x7f050119
            public const int textViewTimeStamp = 2131034393;
            
            // aapt resource value: 0x7f05011a
            public const int TitleText = 2131034394;
            
            // aapt resource value: 0x7f05011b
            public const int topic_created_date = 2131034395;
            
            // aapt resource value: 0x7f05011c
            public const int topic_owner_image = 2131034396;
            
            // aapt resource value: 0x7f05011d
            public const int topic_owner_name = 2131034397;
            
            // aapt resource value: 0x7f05011e
            public const int TopicNamePost = 2131034398;
            
            // aapt resource value: 0x7f05011f
            public const int TopicPostEdit = 2131034399;
            
            // aapt resource value: 0x7f050120
            public const int TOSTextView = 2131034400;
            
            // aapt resource value: 0x7f050121
            public const int TotalPostsView = 2131034401;
            
            // aapt resource value: 0x7f050123
            public const int UserNameEdit = 2131034403;
            
            // aapt resource value: 0x7f050124
            public const int userNameText = 2131034404;
            
            // aapt resource value: 0x7f050125
            public const int UserNameValidImage = 2131034405;
            
            // aapt resource value: 0x7f050126
            public const int UserProfile_FragmentFriendsHeaderTextView = 2131034406;
            
            // aapt resource value: 0x7f050127
            public const int UserProfile_HeaderJoinedDateTextView = 2131034407;
            
            // aapt resource value: 0x7f050128
            public const int UserProfile_HeaderUserImageView = 2131034408;
            
            // aapt resource value: 0x7f050129
            public const int UserProfile_StatusDateTextView = 2131034409;
            
            // aapt resource value: 0x7f05012a
            public const int UserProfile_StatusLayout = 2131034410;
            
            // aapt resource value: 0x7f05012b
            public const int UserProfile_StatusTextView = 2131034411;
            
            // aapt resource value: 0x7f05012c
            public const int UserProfile_UserNameTextView = 2131034412;
            
            // aapt resource value: 0x7f05012d
            public const int vertical_divider = 2131034413;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public class Integer {
            
            // aapt resource value: 0x7f090000
            public const int abs__max_action_buttons = 2131296256;
            
            // aapt resource value: 0x7f090001
            public const int ga_dispatchPeriod = 2131296257;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public class Layout {
            
            // aapt resource value: 0x7f030000
            public const int abs__action_bar_home = 2130903040;
            
            // aapt resource value: 0x7f030001
            public const int abs__action_bar_tab = 2130903041;
            
            // aapt resource value: 0x7f030002
            public const int abs__action_bar_tab_bar_view = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int abs__action_bar_title_item = 2130903043;
            
            // aapt resource value: 0x7f030004
            public const int abs__action_menu_item_layout = 2130903044;
            
            // aapt resource value: 0x7f030005
            public const int abs__action_menu_layout = 2130903045;
            
            // aapt resource value: 0x7f030006
            public const int abs__action_mode_bar = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int abs__action_mode_close_item = 2130903047;
            
            // aapt resource value: 0x7f030008
            public const int abs__activity_chooser_view = 2130903048;
            
            // aapt resource value: 0x7f030009
            public const int abs__activity_chooser_view_list_item = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public const int abs__dialog_title_holo = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public const int abs__list_menu_item_checkbox = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int abs__list_menu_item_icon = 2130903052;
            
            // aapt resource value: 0x7f03000d
            public const int abs__list_menu_item_layout = 2130903053;
            
            // aapt resource value: 0x7f03000e
            public const int abs__list_menu_item_radio = 2130903054;
            
            // aapt resource value: 0x7f03000f
            public const int abs__popup_menu_item_layout = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int abs__screen_action_bar = 2130903056;
            
            // aapt resource value: 0x7f030011
            public const int abs__screen_action_bar_overlay = 2130903057;
            
            // aapt resource value: 0x7f030012
            public const int abs__screen_simple = 2130903058;
            
            // aapt resource value: 0x7f030013
            public const int abs__screen_simple_overlay_action_mode = 2130903059;
            
            // aapt resource value: 0x7f030014
            public const int ActionBarTopItemView = 2130903060;
            
            // aapt resource value: 0x7f030015
            public const int AnnouncementListItemView = 2130903061;
            
            // aapt resource value: 0x7f030016
            public const int CategoryLayout = 2130903062;
            
            // aapt resource value: 0x7f030017
            public const int CategroyDropDownListItemView = 2130903063;
            
            // aapt resource value: 0x7f030018
            public const int CategroyListItemView = 2130903064;
            
            // aapt resource value: 0x7f030019
            public const int CollapsibleSearchLayout = 2130903065;
            
            // aapt resource value: 0x7f03001a
            public const int ConversationEditLayout = 2130903066;
            
            // aapt resource value: 0x7f03001b
            public const int ConversationListItemView = 2130903067;
            
            // aapt resource value: 0x7f03001c
            public const int ConversationMenuListItemView = 2130903068;
            
            // aapt resource value: 0x7f03001d
            public const int ConversationMessageEditView = 2130903069;
            
            // aapt resource value: 0x7f03001e
            public const int ConversationMessageListeItemView = 2130903070;
            
            // aapt resource value: 0x7f03001f
            public const int CreateFolderDialogLayout = 2130903071;
            
            // aapt resource value: 0x7f030020
            public const int EmptyForumView = 2130903072;
            
            // aapt resource value: 0x7f030021
            public const int EmptyListLayout = 2130903073;
            
            // aapt resource value: 0x7f030022
            public const int FindUserContnentActionView = 2130903074;
            
            // aapt resource value: 0x7f030023
            public const int FolderDropDownListItemView = 2130903075;
            
            // aapt resource value: 0x7f030024
            public const int FolderListDialogLayout = 2130903076;
            
            // aapt resource value: 0x7f030025
            public const int FolderListItemView = 2130903077;
            
            // aapt resource value: 0x7f030026
            public const int FollowDialogLayout = 2130903078;
            
            // aapt resource value: 0x7f030027
            public const int ForumListItemView = 2130903079;
            
            // aapt resource value: 0x7f030028
            public const int HeaderedListLayout = 2130903080;
            
            // aapt resource value: 0x7f030029
            public const int HtmlView = 2130903081;
            
            // aapt resource value: 0x7f03002a
            public const int ImageViewDialogLayout = 2130903082;
            
            // aapt resource value: 0x7f03002b
            public const int list = 2130903083;
            
            // aapt resource value: 0x7f03002c
            public const int ListFooterView = 2130903084;
            
            // aapt resource value: 0x7f03002d
            public const int ListHeaderView = 2130903085;
            
            // aapt resource value: 0x7f03002e
            public const int ListLayoutCustomToolbars = 2130903086;
            
            // aapt resource value: 0x7f03002f
            public const int LoginView = 2130903087;
            
            // aapt resource value: 0x7f030030
            public const int Main = 2130903088;
            
            // aapt resource value: 0x7f030031
            public const int MainSlidingMenu = 2130903089;
            
            // aapt resource value: 0x7f030032
            public const int MenuFrame = 2130903090;
            
            // aapt resource value: 0x7f030033
            public const int MenuListItemView = 2130903091;
            
            // aapt resource value: 0x7f030034
            public const int MessengerMainLayout = 2130903092;
            
            // aapt resource value: 0x7f030035
            public const int NotificationListItemView = 2130903093;
            
            // aapt resource value: 0x7f030036
            public const int PostAttachmentsView = 2130903094;
            
            // aapt resource value: 0x7f030037
            public const int PostEditView = 2130903095;
            
            // aapt resource value: 0x7f030038
            public const int PostListItemView = 2130903096;
            
            // aapt resource value: 0x7f030039
            public const int PostReportLayout = 2130903097;
            
            // aapt resource value: 0x7f03003a
            public const int RegistrationLayout = 2130903098;
            
            // aapt resource value: 0x7f03003b
            public const int ResetPasswordLayout = 2130903099;
            
            // aapt resource value: 0x7f03003c
            public const int SearchGroupDividerListItem = 2130903100;
            
            // aapt resource value: 0x7f03003d
            public const int SearchResultGroupListItemView = 2130903101;
            
            // aapt resource value: 0x7f03003e
            public const int SearchResultMemberListItemView = 2130903102;
            
            // aapt resource value: 0x7f03003f
            public const int SearchResultTopicListItemView = 2130903103;
            
            // aapt resource value: 0x7f030040
            public const int SettingsLayout = 2130903104;
            
            // aapt resource value: 0x7f030041
            public const int sherlock_spinner_dropdown_item = 2130903105;
            
            // aapt resource value: 0x7f030042
            public const int sherlock_spinner_item = 2130903106;
            
            // aapt resource value: 0x7f030043
            public const int slidingmenumain = 2130903107;
            
            // aapt resource value: 0x7f030044
            public const int SubForumGridItemView = 2130903108;
            
            // aapt resource value: 0x7f030045
            public const int SubForumView = 2130903109;
            
            // aapt resource value: 0x7f030046
            public const int TextView = 2130903110;
            
            // aapt resource value: 0x7f030047
            public const int TopicEditView = 2130903111;
            
            // aapt resource value: 0x7f030048
            public const int TopicListItemView = 2130903112;
            
            // aapt resource value: 0x7f030049
            public const int UserFriendListItemView = 2130903113;
            
            // aapt resource value: 0x7f03004a
            public const int UserFriendListItemView1 = 2130903114;
            
            // aapt resource value: 0x7f03004b
            public const int UserProfileHeaderView = 2130903115;
            
            // aapt resource value: 0x7f03004c
            public const int UserProfileLayout = 2130903116;
            
            // aapt resource value: 0x7f03004d
            public const int UserProfileListHeaderView = 2130903117;
            
            // aapt resource value: 0x7f03004e
            public const int UserProfileOverviewFieldView = 2130903118;
            
            // aapt resource value: 0x7f03004f
            public const int UserProfileOverviewView = 2130903119;
            
            // aapt resource value: 0x7f030050
            public const int UserStatusListItemView = 2130903120;
            
            // aapt resource value: 0x7f030051
            public const int WebViewDialogLayout = 2130903121;
            
            // aapt resource value: 0x7f030052
            public const int AppList = 2130903122;
            
            // aapt resource value: 0x7f030053
            public const int board_item = 2130903123;
            
            // aapt resource value: 0x7f030054
            public const int board_item_category = 2130903124;
            
            // aapt resource value: 0x7f030055
            public const int category_dropdown_item = 2130903125;
            
            // aapt resource value: 0x7f030056
            public const int conversation_list_item = 2130903126;
            
            // aapt resource value: 0x7f030057
            public const int CreateFolder = 2130903127;
            
            // aapt resource value: 0x7f030058
            public const int folderlistdialog = 2130903128;
            
            // aapt resource value: 0x7f030059
            public const int folderspinneritemsimpl = 2130903129;
            
            // aapt resource value: 0x7f03005a
            public const int foldertextitem = 2130903130;
            
            // aapt resource value: 0x7f03005b
            public const int FolderViewNoSelection = 2130903131;
            
            // aapt resource value: 0x7f03005c
            public const int Forum = 2130903132;
            
            // aapt resource value: 0x7f03005d
            public const int ForumTopicListItem = 2130903133;
            
            // aapt resource value: 0x7f03005e
            public const int list_item_annoucement = 2130903134;
            
            // aapt resource value: 0x7f03005f
            public const int list_item_menu = 2130903135;
            
            // aapt resource value: 0x7f030060
            public const int list_item_post_simple = 2130903136;
            
            // aapt resource value: 0x7f030061
            public const int list_item_subforum = 2130903137;
            
            // aapt resource value: 0x7f030062
            public const int list_item_topic = 2130903138;
            
            // aapt resource value: 0x7f030063
            public const int listfooter = 2130903139;
            
            // aapt resource value: 0x7f030064
            public const int listheader = 2130903140;
            
            // aapt resource value: 0x7f030065
            public const int listitem_conversation = 2130903141;
            
            // aapt resource value: 0x7f030067
            public const int listitem_conversationmessage = 2130903143;
            
            // aapt resource value: 0x7f030069
            public const int login = 2130903145;
            
            // aapt resource value: 0x7f03006a
            public const int main_menu_actionbar = 2130903146;
            
            // aapt resource value: 0x7f03006b
            public const int main_menu_frame = 2130903147;
            
            // aapt resource value: 0x7f03006c
            public const int MainActivity = 2130903148;
            
            // aapt resource value: 0x7f03006d
            public const int MainMenuFragment = 2130903149;
            
            // aapt resource value: 0x7f03006e
            public const int messageeditactivity = 2130903150;
            
            // aapt resource value: 0x7f03006f
            public const int MessengerLayout = 2130903151;
            
            // aapt resource value: 0x7f030070
            public const int NotificationListItem = 2130903152;
            
            // aapt resource value: 0x7f030071
            public const int NotificationView = 2130903153;
            
            // aapt resource value: 0x7f030072
            public const int post_list = 2130903154;
            
            // aapt resource value: 0x7f030073
            public const int PostEdit = 2130903155;
            
            // aapt resource value: 0x7f030074
            public const int PostReport = 2130903156;
            
            // aapt resource value: 0x7f030075
            public const int Register = 2130903157;
            
            // aapt resource value: 0x7f030076
            public const int ReportMessageLayout = 2130903158;
            
            // aapt resource value: 0x7f030077
            public const int SearchMemberListItem = 2130903159;
            
            // aapt resource value: 0x7f030078
            public const int SearchResultGroupDividerListItem = 2130903160;
            
            // aapt resource value: 0x7f030079
            public const int SearchResultGroupListItem = 2130903161;
            
            // aapt resource value: 0x7f03007a
            public const int SpinnerCustomDropDown = 2130903162;
            
            // aapt resource value: 0x7f03007b
            public const int topic_list = 2130903163;
            
            // aapt resource value: 0x7f03007c
            public const int UserProfile_FragmentFriendsHeader = 2130903164;
            
            // aapt resource value: 0x7f03007d
            public const int UserProfile_FragmentHeader = 2130903165;
            
            // aapt resource value: 0x7f03007e
            public const int UserProfileStatusEditor = 2130903166;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
        
        public class String {
            
            // aapt resource value: 0x7f0a000e
            public const int ApplicationName = 2131361806;
            
            // aapt resource value: 0x7f0a000f
            public const int CategoriesTitle = 2131361807;
            
            // aapt resource value: 0x7f0a0000
            public const int abs__action_bar_home_description = 2131361792;
            
            // aapt resource value: 0x7f0a0001
            public const int abs__action_bar_up_description = 2131361793;
            
            // aapt resource value: 0x7f0a0002
            public const int abs__action_menu_overflow_description = 2131361794;
            
            // aapt resource value: 0x7f0a0003
            public const int abs__action_mode_done = 2131361795;
            
            // aapt resource value: 0x7f0a0005
            public const int abs__activity_chooser_view_dialog_title_default = 2131361797;
            
            // aapt resource value: 0x7f0a0004
            public const int abs__activity_chooser_view_see_all = 2131361796;
            
            // aapt resource value: 0x7f0a0007
            public const int abs__activitychooserview_choose_application = 2131361799;
            
            // aapt resource value: 0x7f0a0006
            public const int abs__share_action_provider_share_with = 2131361798;
            
            // aapt resource value: 0x7f0a0008
            public const int abs__shareactionprovider_share_with = 2131361800;
            
            // aapt resource value: 0x7f0a0009
            public const int abs__shareactionprovider_share_with_application = 2131361801;
            
            // aapt resource value: 0x7f0a000c
            public const int app_label = 2131361804;
            
            // aapt resource value: 0x7f0a000b
            public const int ga_autoActivityTracking = 2131361803;
            
            // aapt resource value: 0x7f0a000a
            public const int ga_trackingId = 2131361802;
            
            // aapt resource value: 0x7f0a000d
            public const int search_hint = 2131361805;
            
            // aapt resource value: 0x7f0a0010
            public const int please_wait = 2131361808;
            
            // aapt resource value: 0x7f0a0011
            public const int submitting_report = 2131361809;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public class Style {
            
            // aapt resource value: 0x7f0b0084
            public const int ActionBarTabStyle_Dark = 2131427460;
            
            // aapt resource value: 0x7f0b005c
            public const int Bold = 2131427420;
            
            // aapt resource value: 0x7f0b0079
            public const int Citation = 2131427449;
            
            // aapt resource value: 0x7f0b0069
            public const int Content = 2131427433;
            
            // aapt resource value: 0x7f0b0066
            public const int Content_Post = 2131427430;
            
            // aapt resource value: 0x7f0b0067
            public const int Content_White = 2131427431;
            
            // aapt resource value: 0x7f0b0068
            public const int Content_White_Small = 2131427432;
            
            // aapt resource value: 0x7f0b0076
            public const int Counts = 2131427446;
            
            // aapt resource value: 0x7f0b0077
            public const int Counts_Bold = 2131427447;
            
            // aapt resource value: 0x7f0b0078
            public const int CountsNew = 2131427448;
            
            // aapt resource value: 0x7f0b007e
            public const int CustomHolo = 2131427454;
            
            // aapt resource value: 0x7f0b007d
            public const int CustomHolo_Button = 2131427453;
            
            // aapt resource value: 0x7f0b007c
            public const int CustomHolo_Button_Light = 2131427452;
            
            // aapt resource value: 0x7f0b007b
            public const int CustomHolo_Button_Light_Action = 2131427451;
            
            // aapt resource value: 0x7f0b0081
            public const int CustomHoloEditText = 2131427457;
            
            // aapt resource value: 0x7f0b0080
            public const int CustomHoloEditText_Dark = 2131427456;
            
            // aapt resource value: 0x7f0b007f
            public const int CustomHoloEditText_Light = 2131427455;
            
            // aapt resource value: 0x7f0b0058
            public const int CustomTheme = 2131427416;
            
            // aapt resource value: 0x7f0b0088
            public const int Dark_ActionBar_TitleTextStyle = 2131427464;
            
            // aapt resource value: 0x7f0b0033
            public const int DialogWindowTitle_Sherlock = 2131427379;
            
            // aapt resource value: 0x7f0b0034
            public const int DialogWindowTitle_Sherlock_Light = 2131427380;
            
            // aapt resource value: 0x7f0b0086
            public const int DropDownListView_Dark = 2131427462;
            
            // aapt resource value: 0x7f0b0087
            public const int DropDownNav_Dark = 2131427463;
            
            // aapt resource value: 0x7f0b0064
            public const int Header = 2131427428;
            
            // aapt resource value: 0x7f0b0062
            public const int Header_Grey = 2131427426;
            
            // aapt resource value: 0x7f0b0063
            public const int Header_Grey_Big = 2131427427;
            
            // aapt resource value: 0x7f0b0060
            public const int Header_Magenta = 2131427424;
            
            // aapt resource value: 0x7f0b0061
            public const int Header_Magenta_Big = 2131427425;
            
            // aapt resource value: 0x7f0b0059
            public const int ImageViewDialogTheme = 2131427417;
            
            // aapt resource value: 0x7f0b0075
            public const int Index = 2131427445;
            
            // aapt resource value: 0x7f0b0073
            public const int ListItem = 2131427443;
            
            // aapt resource value: 0x7f0b0072
            public const int ListItem_Small = 2131427442;
            
            // aapt resource value: 0x7f0b005e
            public const int LongText2Lines = 2131427422;
            
            // aapt resource value: 0x7f0b006e
            public const int MemberName = 2131427438;
            
            // aapt resource value: 0x7f0b006d
            public const int MemberName_Clickable = 2131427437;
            
            // aapt resource value: 0x7f0b006f
            public const int MemberName_Lite = 2131427439;
            
            // aapt resource value: 0x7f0b0070
            public const int MemberName_Lite_Clickable = 2131427440;
            
            // aapt resource value: 0x7f0b006c
            public const int MemberPhoto = 2131427436;
            
            // aapt resource value: 0x7f0b006b
            public const int MemberPhoto_Clickable = 2131427435;
            
            // aapt resource value: 0x7f0b0071
            public const int MenuItem = 2131427441;
            
            // aapt resource value: 0x7f0b0074
            public const int MenuItemExtraInfo = 2131427444;
            
            // aapt resource value: 0x7f0b005d
            public const int Normal = 2131427421;
            
            // aapt resource value: 0x7f0b0085
            public const int PopupMenu_Dark = 2131427461;
            
            // aapt resource value: 0x7f0b007a
            public const int Quote = 2131427450;
            
            // aapt resource value: 0x7f0b0047
            public const int Sherlock___TextAppearance_Small = 2131427399;
            
            // aapt resource value: 0x7f0b004a
            public const int Sherlock___Theme = 2131427402;
            
            // aapt resource value: 0x7f0b004c
            public const int Sherlock___Theme_DarkActionBar = 2131427404;
            
            // aapt resource value: 0x7f0b004d
            public const int Sherlock___Theme_Dialog = 2131427405;
            
            // aapt resource value: 0x7f0b004b
            public const int Sherlock___Theme_Light = 2131427403;
            
            // aapt resource value: 0x7f0b0001
            public const int Sherlock___Widget_ActionBar = 2131427329;
            
            // aapt resource value: 0x7f0b0016
            public const int Sherlock___Widget_ActionMode = 2131427350;
            
            // aapt resource value: 0x7f0b001e
            public const int Sherlock___Widget_ActivityChooserView = 2131427358;
            
            // aapt resource value: 0x7f0b0029
            public const int Sherlock___Widget_Holo_DropDownItem = 2131427369;
            
            // aapt resource value: 0x7f0b0026
            public const int Sherlock___Widget_Holo_ListView = 2131427366;
            
            // aapt resource value: 0x7f0b0023
            public const int Sherlock___Widget_Holo_Spinner = 2131427363;
            
            // aapt resource value: 0x7f0b006a
            public const int SubForumName = 2131427434;
            
            // aapt resource value: 0x7f0b0045
            public const int TextAppearance_Sherlock_DialogWindowTitle = 2131427397;
            
            // aapt resource value: 0x7f0b0046
            public const int TextAppearance_Sherlock_Light_DialogWindowTitle = 2131427398;
            
            // aapt resource value: 0x7f0b0049
            public const int TextAppearance_Sherlock_Light_Small = 2131427401;
            
            // aapt resource value: 0x7f0b0040
            public const int TextAppearance_Sherlock_Light_Widget_PopupMenu_Large = 2131427392;
            
            // aapt resource value: 0x7f0b0042
            public const int TextAppearance_Sherlock_Light_Widget_PopupMenu_Small = 2131427394;
            
            // aapt resource value: 0x7f0b0048
            public const int TextAppearance_Sherlock_Small = 2131427400;
            
            // aapt resource value: 0x7f0b0035
            public const int TextAppearance_Sherlock_Widget_ActionBar_Menu = 2131427381;
            
            // aapt resource value: 0x7f0b0038
            public const int TextAppearance_Sherlock_Widget_ActionBar_Subtitle = 2131427384;
            
            // aapt resource value: 0x7f0b0039
            public const int TextAppearance_Sherlock_Widget_ActionBar_Subtitle_Inverse = 2131427385;
            
            // aapt resource value: 0x7f0b0036
            public const int TextAppearance_Sherlock_Widget_ActionBar_Title = 2131427382;
            
            // aapt resource value: 0x7f0b0037
            public const int TextAppearance_Sherlock_Widget_ActionBar_Title_Inverse = 2131427383;
            
            // aapt resource value: 0x7f0b003c
            public const int TextAppearance_Sherlock_Widget_ActionMode_Subtitle = 2131427388;
            
            // aapt resource value: 0x7f0b003d
            public const int TextAppearance_Sherlock_Widget_ActionMode_Subtitle_Inverse = 2131427389;
            
            // aapt resource value: 0x7f0b003a
            public const int TextAppearance_Sherlock_Widget_ActionMode_Title = 2131427386;
            
            // aapt resource value: 0x7f0b003b
            public const int TextAppearance_Sherlock_Widget_ActionMode_Title_Inverse = 2131427387;
            
            // aapt resource value: 0x7f0b0044
            public const int TextAppearance_Sherlock_Widget_DropDownItem = 2131427396;
            
            // aapt resource value: 0x7f0b003e
            public const int TextAppearance_Sherlock_Widget_PopupMenu = 2131427390;
            
            // aapt resource value: 0x7f0b003f
            public const int TextAppearance_Sherlock_Widget_PopupMenu_Large = 2131427391;
            
            // aapt resource value: 0x7f0b0041
            public const int TextAppearance_Sherlock_Widget_PopupMenu_Small = 2131427393;
            
            // aapt resource value: 0x7f0b0043
            public const int TextAppearance_Sherlock_Widget_TextView_SpinnerItem = 2131427395;
            
            // aapt resource value: 0x7f0b0082
            public const int Theme_DarkActionBarTheme = 2131427458;
            
            // aapt resource value: 0x7f0b004e
            public const int Theme_Sherlock = 2131427406;
            
            // aapt resource value: 0x7f0b0056
            public const int Theme_Sherlock_Dialog = 2131427414;
            
            // aapt resource value: 0x7f0b0053
            public const int Theme_Sherlock_ForceOverflow = 2131427411;
            
            // aapt resource value: 0x7f0b004f
            public const int Theme_Sherlock_Light = 2131427407;
            
            // aapt resource value: 0x7f0b0050
            public const int Theme_Sherlock_Light_DarkActionBar = 2131427408;
            
            // aapt resource value: 0x7f0b0055
            public const int Theme_Sherlock_Light_DarkActionBar_ForceOverflow = 2131427413;
            
            // aapt resource value: 0x7f0b0057
            public const int Theme_Sherlock_Light_Dialog = 2131427415;
            
            // aapt resource value: 0x7f0b0054
            public const int Theme_Sherlock_Light_ForceOverflow = 2131427412;
            
            // aapt resource value: 0x7f0b0052
            public const int Theme_Sherlock_Light_NoActionBar = 2131427410;
            
            // aapt resource value: 0x7f0b0051
            public const int Theme_Sherlock_NoActionBar = 2131427409;
            
            // aapt resource value: 0x7f0b005b
            public const int Theme_Splash = 2131427419;
            
            // aapt resource value: 0x7f0b0065
            public const int TimeStamp = 2131427429;
            
            // aapt resource value: 0x7f0b005f
            public const int Title = 2131427423;
            
            // aapt resource value: 0x7f0b005a
            public const int WebViewDialogTheme = 2131427418;
            
            // aapt resource value: 0x7f0b0000
            public const int Widget = 2131427328;
            
            // aapt resource value: 0x7f0b0083
            public const int Widget_Dark_ActionBar = 2131427459;
            
            // aapt resource value: 0x7f0b0002
            public const int Widget_Sherlock_ActionBar = 2131427330;
            
            // aapt resource value: 0x7f0b0003
            public const int Widget_Sherlock_ActionBar_Solid = 2131427331;
            
            // aapt resource value: 0x7f0b000a
            public const int Widget_Sherlock_ActionBar_TabBar = 2131427338;
            
            // aapt resource value: 0x7f0b000d
            public const int Widget_Sherlock_ActionBar_TabText = 2131427341;
            
            // aapt resource value: 0x7f0b0007
            public const int Widget_Sherlock_ActionBar_TabView = 2131427335;
            
            // aapt resource value: 0x7f0b0010
            public const int Widget_Sherlock_ActionButton = 2131427344;
            
            // aapt resource value: 0x7f0b0012
            public const int Widget_Sherlock_ActionButton_CloseMode = 2131427346;
            
            // aapt resource value: 0x7f0b0014
            public const int Widget_Sherlock_ActionButton_Overflow = 2131427348;
            
            // aapt resource value: 0x7f0b0017
            public const int Widget_Sherlock_ActionMode = 2131427351;
            
            // aapt resource value: 0x7f0b001f
            public const int Widget_Sherlock_ActivityChooserView = 2131427359;
            
            // aapt resource value: 0x7f0b0021
            public const int Widget_Sherlock_Button_Small = 2131427361;
            
            // aapt resource value: 0x7f0b002a
            public const int Widget_Sherlock_DropDownItem_Spinner = 2131427370;
            
            // aapt resource value: 0x7f0b0004
            public const int Widget_Sherlock_Light_ActionBar = 2131427332;
            
            // aapt resource value: 0x7f0b0005
            public const int Widget_Sherlock_Light_ActionBar_Solid = 2131427333;
            
            // aapt resource value: 0x7f0b0006
            public const int Widget_Sherlock_Light_ActionBar_Solid_Inverse = 2131427334;
            
            // aapt resource value: 0x7f0b000b
            public const int Widget_Sherlock_Light_ActionBar_TabBar = 2131427339;
            
            // aapt resource value: 0x7f0b000c
            public const int Widget_Sherlock_Light_ActionBar_TabBar_Inverse = 2131427340;
            
            // aapt resource value: 0x7f0b000e
            public const int Widget_Sherlock_Light_ActionBar_TabText = 2131427342;
            
            // aapt resource value: 0x7f0b000f
            public const int Widget_Sherlock_Light_ActionBar_TabText_Inverse = 2131427343;
            
            // aapt resource value: 0x7f0b0008
            public const int Widget_Sherlock_Light_ActionBar_TabView = 2131427336;
            
            // aapt resource value: 0x7f0b0009
            public const int Widget_Sherlock_Light_ActionBar_TabView_Inverse = 2131427337;
            
            // aapt resource value: 0x7f0b0011
            public const int Widget_Sherlock_Light_ActionButton = 2131427345;
            
            // aapt resource value: 0x7f0b0013
            public const int Widget_Sherlock_Light_ActionButton_CloseMode = 2131427347;
            
            // aapt resource value: 0x7f0b0015
            public const int Widget_Sherlock_Light_ActionButton_Overflow = 2131427349;
            
            // aapt resource value: 0x7f0b0018
            public const int Widget_Sherlock_Light_ActionMode = 2131427352;
            
            // aapt resource value: 0x7f0b0019
            public const int Widget_Sherlock_Light_ActionMode_Inverse = 2131427353;
            
            // aapt resource value: 0x7f0b0020
            public const int Widget_Sherlock_Light_ActivityChooserView = 2131427360;
            
            // aapt resource value: 0x7f0b0022
            public const int Widget_Sherlock_Light_Button_Small = 2131427362;
            
            // aapt resource value: 0x7f0b002b
            public const int Widget_Sherlock_Light_DropDownItem_Spinner = 2131427371;
            
            // aapt resource value: 0x7f0b001b
            public const int Widget_Sherlock_Light_ListPopupWindow = 2131427355;
            
            // aapt resource value: 0x7f0b0028
            public const int Widget_Sherlock_Light_ListView_DropDown = 2131427368;
            
            // aapt resource value: 0x7f0b001d
            public const int Widget_Sherlock_Light_PopupMenu = 2131427357;
            
            // aapt resource value: 0x7f0b002d
            public const int Widget_Sherlock_Light_PopupWindow_ActionMode = 2131427373;
            
            // aapt resource value: 0x7f0b002f
            public const int Widget_Sherlock_Light_ProgressBar = 2131427375;
            
            // aapt resource value: 0x7f0b0031
            public const int Widget_Sherlock_Light_ProgressBar_Horizontal = 2131427377;
            
            // aapt resource value: 0x7f0b0025
            public const int Widget_Sherlock_Light_Spinner_DropDown_ActionBar = 2131427365;
            
            // aapt resource value: 0x7f0b001a
            public const int Widget_Sherlock_ListPopupWindow = 2131427354;
            
            // aapt resource value: 0x7f0b0027
            public const int Widget_Sherlock_ListView_DropDown = 2131427367;
            
            // aapt resource value: 0x7f0b001c
            public const int Widget_Sherlock_PopupMenu = 2131427356;
            
            // aapt resource value: 0x7f0b002c
            public const int Widget_Sherlock_PopupWindow_ActionMode = 2131427372;
            
            // aapt resource value: 0x7f0b002e
            public const int Widget_Sherlock_ProgressBar = 2131427374;
            
            // aapt resource value: 0x7f0b0030
            public const int Widget_Sherlock_ProgressBar_Horizontal = 2131427376;
            
            // aapt resource value: 0x7f0b0024
            public const int Widget_Sherlock_Spinner_DropDown_ActionBar = 2131427364;
            
            // aapt resource value: 0x7f0b0032
            public const int Widget_Sherlock_TextView_SpinnerItem = 2131427378;
            
            // aapt resource value: 0x7f0b0089
            public const int ForumTopicTitleFont = 2131427465;
            
            // aapt resource value: 0x7f0b008a
            public const int ForumTopicTitleFontReadable = 2131427466;
            
            // aapt resource value: 0x7f0b008b
            public const int SelectableItem = 2131427467;
            
            // aapt resource value: 0x7f0b008c
            public const int SelectableItemBold = 2131427468;
            
            // aapt resource value: 0x7f0b008d
            public const int TextAppearance_Norrimex_FormElementText = 2131427469;
            
            // aapt resource value: 0x7f0b008e
            public const int TextAppearance_Norrimex_TosLink = 2131427470;
            
            // aapt resource value: 0x7f0b008f
            public const int Theme_Sherlock_Dark_DarkActionBar = 2131427471;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public class Xml {
            
            // aapt resource value: 0x7f040000
            public const int searchable = 2130968576;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
        
        public class Styleable {
            
            public static int[] SherlockActionBar = new int[] {
                    2130771982,
                    2130771983,
                    2130771984,
                    2130771985,
                    2130771986,
                    2130771987,
                    2130772040,
                    2130772041,
                    2130772042,
                    2130772043,
                    2130772044,
                    2130772045,
                    2130772046,
                    2130772047,
                    2130772048,
                    2130772049,
                    2130772050,
                    2130772051,
                    2130772052};
            
            // aapt resource value: 2
            public const int SherlockActionBar_background = 2;
            
            // aapt resource value: 3
            public const int SherlockActionBar_backgroundSplit = 3;
            
            // aapt resource value: 12
            public const int SherlockActionBar_backgroundStacked = 12;
            
            // aapt resource value: 13
            public const int SherlockActionBar_customNavigationLayout = 13;
            
            // aapt resource value: 7
            public const int SherlockActionBar_displayOptions = 7;
            
            // aapt resource value: 5
            public const int SherlockActionBar_divider = 5;
            
            // aapt resource value: 4
            public const int SherlockActionBar_height = 4;
            
            // aapt resource value: 14
            public const int SherlockActionBar_homeLayout = 14;
            
            // aapt resource value: 10
            public const int SherlockActionBar_icon = 10;
            
            // aapt resource value: 16
            public const int SherlockActionBar_indeterminateProgressStyle = 16;
            
            // aapt resource value: 18
            public const int SherlockActionBar_itemPadding = 18;
            
            // aapt resource value: 11
            public const int SherlockActionBar_logo = 11;
            
            // aapt resource value: 6
            public const int SherlockActionBar_navigationMode = 6;
            
            // aapt resource value: 17
            public const int SherlockActionBar_progressBarPadding = 17;
            
            // aapt resource value: 15
            public const int SherlockActionBar_progressBarStyle = 15;
            
            // aapt resource value: 9
            public const int SherlockActionBar_subtitle = 9;
            
            // aapt resource value: 1
            public const int SherlockActionBar_subtitleTextStyle = 1;
            
            // aapt resource value: 8
            public const int SherlockActionBar_title = 8;
            
            // aapt resource value: 0
            public const int SherlockActionBar_titleTextStyle = 0;
            
            public static int[] SherlockActionMenuItemView = new int[] {
                    16843071};
            
            // aapt resource value: 0
            public const int SherlockActionMenuItemView_android_minWidth = 0;
            
            public static int[] SherlockActionMode = new int[] {
                    2130771982,
                    2130771983,
                    2130771984,
                    2130771985,
                    2130771986};
            
            // aapt resource value: 2
            public const int SherlockActionMode_background = 2;
            
            // aapt resource value: 3
            public const int SherlockActionMode_backgroundSplit = 3;
            
            // aapt resource value: 4
            public const int SherlockActionMode_height = 4;
            
            // aapt resource value: 1
            public const int SherlockActionMode_subtitleTextStyle = 1;
            
            // aapt resource value: 0
            public const int SherlockActionMode_titleTextStyle = 0;
            
            public static int[] SherlockActivityChooserView = new int[] {
                    16842964,
                    2130772061,
                    2130772062};
            
            // aapt resource value: 0
            public const int SherlockActivityChooserView_android_background = 0;
            
            // aapt resource value: 2
            public const int SherlockActivityChooserView_expandActivityOverflowButtonDrawable = 2;
            
            // aapt resource value: 1
            public const int SherlockActivityChooserView_initialActivityCount = 1;
            
            public static int[] SherlockMenuGroup = new int[] {
                    16842766,
                    16842960,
                    16843156,
                    16843230,
                    16843231,
                    16843232};
            
            // aapt resource value: 5
            public const int SherlockMenuGroup_android_checkableBehavior = 5;
            
            // aapt resource value: 0
            public const int SherlockMenuGroup_android_enabled = 0;
            
            // aapt resource value: 1
            public const int SherlockMenuGroup_android_id = 1;
            
            // aapt resource value: 3
            public const int SherlockMenuGroup_android_menuCategory = 3;
            
            // aapt resource value: 4
            public const int SherlockMenuGroup_android_orderInCategory = 4;
            
            // aapt resource value: 2
            public const int SherlockMenuGroup_android_visible = 2;
            
            public static int[] SherlockMenuItem = new int[] {
                    16842754,
                    16842766,
                    16842960,
                    16843014,
                    16843156,
                    16843230,
                    16843231,
                    16843233,
                    16843234,
                    16843235,
                    16843236,
                    16843237,
                    16843375,
                    16843481,
                    16843515,
                    16843516,
                    16843657};
            
            // aapt resource value: 14
            public const int SherlockMenuItem_android_actionLayout = 14;
            
            // aapt resource value: 16
            public const int SherlockMenuItem_android_actionProviderClass = 16;
            
            // aapt resource value: 15
            public const int SherlockMenuItem_android_actionViewClass = 15;
            
            // aapt resource value: 9
            public const int SherlockMenuItem_android_alphabeticShortcut = 9;
            
            // aapt resource value: 11
            public const int SherlockMenuItem_android_checkable = 11;
            
            // aapt resource value: 3
            public const int SherlockMenuItem_android_checked = 3;
            
            // aapt resource value: 1
            public const int SherlockMenuItem_android_enabled = 1;
            
            // aapt resource value: 0
            public const int SherlockMenuItem_android_icon = 0;
            
            // aapt resource value: 2
            public const int SherlockMenuItem_android_id = 2;
            
            // aapt resource value: 5
            public const int SherlockMenuItem_android_menuCategory = 5;
            
            // aapt resource value: 10
            public const int SherlockMenuItem_android_numericShortcut = 10;
            
            // aapt resource value: 12
            public const int SherlockMenuItem_android_onClick = 12;
            
            // aapt resource value: 6
            public const int SherlockMenuItem_android_orderInCategory = 6;
            
            // aapt resource value: 13
            public const int SherlockMenuItem_android_showAsAction = 13;
            
            // aapt resource value: 7
            public const int SherlockMenuItem_android_title = 7;
            
            // aapt resource value: 8
            public const int SherlockMenuItem_android_titleCondensed = 8;
            
            // aapt resource value: 4
            public const int SherlockMenuItem_android_visible = 4;
            
            public static int[] SherlockMenuView = new int[] {
                    2130772053,
                    2130772054,
                    2130772055,
                    2130772056,
                    2130772057,
                    2130772058,
                    2130772059,
                    2130772060};
            
            // aapt resource value: 3
            public const int SherlockMenuView_headerBackground = 3;
            
            // aapt resource value: 1
            public const int SherlockMenuView_horizontalDivider = 1;
            
            // aapt resource value: 4
            public const int SherlockMenuView_itemBackground = 4;
            
            // aapt resource value: 6
            public const int SherlockMenuView_itemIconDisabledAlpha = 6;
            
            // aapt resource value: 0
            public const int SherlockMenuView_itemTextAppearance = 0;
            
            // aapt resource value: 7
            public const int SherlockMenuView_preserveIconSpacing = 7;
            
            // aapt resource value: 2
            public const int SherlockMenuView_verticalDivider = 2;
            
            // aapt resource value: 5
            public const int SherlockMenuView_windowAnimationStyle = 5;
            
            public static int[] SherlockSpinner = new int[] {
                    16842927,
                    16843125,
                    16843126,
                    16843131,
                    16843362,
                    16843436,
                    16843437,
                    16843759};
            
            // aapt resource value: 5
            public const int SherlockSpinner_android_dropDownHorizontalOffset = 5;
            
            // aapt resource value: 1
            public const int SherlockSpinner_android_dropDownSelector = 1;
            
            // aapt resource value: 6
            public const int SherlockSpinner_android_dropDownVerticalOffset = 6;
            
            // aapt resource value: 4
            public const int SherlockSpinner_android_dropDownWidth = 4;
            
            // aapt resource value: 0
            public const int SherlockSpinner_android_gravity = 0;
            
            // aapt resource value: 2
            public const int SherlockSpinner_android_popupBackground = 2;
            
            // aapt resource value: 7
            public const int SherlockSpinner_android_popupPromptView = 7;
            
            // aapt resource value: 3
            public const int SherlockSpinner_android_prompt = 3;
            
            public static int[] SherlockTheme = new int[] {
                    16842839,
                    2130771988,
                    2130771989,
                    2130771990,
                    2130771991,
                    2130771992,
                    2130771993,
                    2130771994,
                    2130771995,
                    2130771996,
                    2130771997,
                    2130771998,
                    2130771999,
                    2130772000,
                    2130772001,
                    2130772002,
                    2130772003,
                    2130772004,
                    2130772005,
                    2130772006,
                    2130772007,
                    2130772008,
                    2130772009,
                    2130772010,
                    2130772011,
                    2130772012,
                    2130772013,
                    2130772014,
                    2130772015,
                    2130772016,
                    2130772017,
                    2130772018,
                    2130772019,
                    2130772020,
                    2130772021,
                    2130772022,
                    2130772023,
                    2130772024,
                    2130772025,
                    2130772026,
                    2130772027,
                    2130772028,
                    2130772029,
                    2130772030,
                    2130772031,
                    2130772032,
                    2130772033,
                    2130772034,
                    2130772035,
                    2130772036,
                    2130772037,
                    2130772038,
                    2130772039};
            
            // aapt resource value: 52
            public const int SherlockTheme_absForceOverflow = 52;
            
            // aapt resource value: 9
            public const int SherlockTheme_actionBarDivider = 9;
            
            // aapt resource value: 10
            public const int SherlockTheme_actionBarItemBackground = 10;
            
            // aapt resource value: 8
            public const int SherlockTheme_actionBarSize = 8;
            
            // aapt resource value: 6
            public const int SherlockTheme_actionBarSplitStyle = 6;
            
            // aapt resource value: 5
            public const int SherlockTheme_actionBarStyle = 5;
            
            // aapt resource value: 2
            public const int SherlockTheme_actionBarTabBarStyle = 2;
            
            // aapt resource value: 1
            public const int SherlockTheme_actionBarTabStyle = 1;
            
            // aapt resource value: 3
            public const int SherlockTheme_actionBarTabTextStyle = 3;
            
            // aapt resource value: 7
            public const int SherlockTheme_actionBarWidgetTheme = 7;
            
            // aapt resource value: 38
            public const int SherlockTheme_actionButtonStyle = 38;
            
            // aapt resource value: 37
            public const int SherlockTheme_actionDropDownStyle = 37;
            
            // aapt resource value: 11
            public const int SherlockTheme_actionMenuTextAppearance = 11;
            
            // aapt resource value: 12
            public const int SherlockTheme_actionMenuTextColor = 12;
            
            // aapt resource value: 15
            public const int SherlockTheme_actionModeBackground = 15;
            
            // aapt resource value: 14
            public const int SherlockTheme_actionModeCloseButtonStyle = 14;
            
            // aapt resource value: 17
            public const int SherlockTheme_actionModeCloseDrawable = 17;
            
            // aapt resource value: 19
            public const int SherlockTheme_actionModePopupWindowStyle = 19;
            
            // aapt resource value: 18
            public const int SherlockTheme_actionModeShareDrawable = 18;
            
            // aapt resource value: 16
            public const int SherlockTheme_actionModeSplitBackground = 16;
            
            // aapt resource value: 13
            public const int SherlockTheme_actionModeStyle = 13;
            
            // aapt resource value: 4
            public const int SherlockTheme_actionOverflowButtonStyle = 4;
            
            // aapt resource value: 43
            public const int SherlockTheme_actionSpinnerItemStyle = 43;
            
            // aapt resource value: 51
            public const int SherlockTheme_activatedBackgroundIndicator = 51;
            
            // aapt resource value: 50
            public const int SherlockTheme_activityChooserViewStyle = 50;
            
            // aapt resource value: 0
            public const int SherlockTheme_android_windowIsFloating = 0;
            
            // aapt resource value: 20
            public const int SherlockTheme_buttonStyleSmall = 20;
            
            // aapt resource value: 36
            public const int SherlockTheme_dividerVertical = 36;
            
            // aapt resource value: 40
            public const int SherlockTheme_dropDownListViewStyle = 40;
            
            // aapt resource value: 42
            public const int SherlockTheme_dropdownListPreferredItemHeight = 42;
            
            // aapt resource value: 39
            public const int SherlockTheme_homeAsUpIndicator = 39;
            
            // aapt resource value: 49
            public const int SherlockTheme_listPopupWindowStyle = 49;
            
            // aapt resource value: 30
            public const int SherlockTheme_listPreferredItemHeightSmall = 30;
            
            // aapt resource value: 31
            public const int SherlockTheme_listPreferredItemPaddingLeft = 31;
            
            // aapt resource value: 32
            public const int SherlockTheme_listPreferredItemPaddingRight = 32;
            
            // aapt resource value: 41
            public const int SherlockTheme_popupMenuStyle = 41;
            
            // aapt resource value: 29
            public const int SherlockTheme_spinnerDropDownItemStyle = 29;
            
            // aapt resource value: 28
            public const int SherlockTheme_spinnerItemStyle = 28;
            
            // aapt resource value: 22
            public const int SherlockTheme_textAppearanceLargePopupMenu = 22;
            
            // aapt resource value: 33
            public const int SherlockTheme_textAppearanceListItemSmall = 33;
            
            // aapt resource value: 24
            public const int SherlockTheme_textAppearanceSmall = 24;
            
            // aapt resource value: 23
            public const int SherlockTheme_textAppearanceSmallPopupMenu = 23;
            
            // aapt resource value: 25
            public const int SherlockTheme_textColorPrimary = 25;
            
            // aapt resource value: 26
            public const int SherlockTheme_textColorPrimaryDisableOnly = 26;
            
            // aapt resource value: 27
            public const int SherlockTheme_textColorPrimaryInverse = 27;
            
            // aapt resource value: 45
            public const int SherlockTheme_windowActionBar = 45;
            
            // aapt resource value: 46
            public const int SherlockTheme_windowActionBarOverlay = 46;
            
            // aapt resource value: 47
            public const int SherlockTheme_windowActionModeOverlay = 47;
            
            // aapt resource value: 21
            public const int SherlockTheme_windowContentOverlay = 21;
            
            // aapt resource value: 34
            public const int SherlockTheme_windowMinWidthMajor = 34;
            
            // aapt resource value: 35
            public const int SherlockTheme_windowMinWidthMinor = 35;
            
            // aapt resource value: 44
            public const int SherlockTheme_windowNoTitle = 44;
            
            // aapt resource value: 48
            public const int SherlockTheme_windowSplitActionBar = 48;
            
            public static int[] SlidingMenu = new int[] {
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
                    2130771981};
            
            // aapt resource value: 3
            public const int SlidingMenu_behindOffset = 3;
            
            // aapt resource value: 5
            public const int SlidingMenu_behindScrollScale = 5;
            
            // aapt resource value: 4
            public const int SlidingMenu_behindWidth = 4;
            
            // aapt resource value: 11
            public const int SlidingMenu_fadeDegree = 11;
            
            // aapt resource value: 10
            public const int SlidingMenu_fadeEnabled = 10;
            
            // aapt resource value: 0
            public const int SlidingMenu_mode = 0;
            
            // aapt resource value: 13
            public const int SlidingMenu_selectorDrawable = 13;
            
            // aapt resource value: 12
            public const int SlidingMenu_selectorEnabled = 12;
            
            // aapt resource value: 8
            public const int SlidingMenu_shadowDrawable = 8;
            
            // aapt resource value: 9
            public const int SlidingMenu_shadowWidth = 9;
            
            // aapt resource value: 6
            public const int SlidingMenu_touchModeAbove = 6;
            
            // aapt resource value: 7
            public const int SlidingMenu_touchModeBehind = 7;
            
            // aapt resource value: 1
            public const int SlidingMenu_viewAbove = 1;
            
            // aapt resource value: 2
            public const int SlidingMenu_viewBehind = 2;
            
            static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
