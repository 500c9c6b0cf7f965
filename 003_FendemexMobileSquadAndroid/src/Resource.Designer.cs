#pragma warning disable 1591

namespace Fendemex.Mobile.Squad.Android
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource
    {
        public partial class Drawable
        {
            // aapt resource value: 0x7f020000
            public const int ic_launcher = 2130837504;

            // aapt resource value: 0x7f020001
            public const int icon_background_24 = 2130837505;

            // aapt resource value: 0x7f020002
            public const int icon_logo_red_24 = 2130837506;

            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Drawable()
            {
            }
        }

        public partial class Layout
        {
            // aapt resource value: 0x7f030000
            public const int Tabs = 2130903040;

            // aapt resource value: 0x7f030001
            public const int Toolbar = 2130903041;

            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }

        public partial class Styleable
        {
            public static int[] ActionBar;

            public static int[] ActionBarLayout;

            public static int[] ActionMenuItemView;

            public static int[] ActionMode;

            public static int[] ActivityChooserView;

            public static int[] AlertDialog;

            public static int[] AnimatedStateListDrawableCompat;

            public static int[] AnimatedStateListDrawableItem;

            public static int[] AnimatedStateListDrawableTransition;

            public static int[] AppBarLayout;

            public static int[] AppBarLayoutStates;

            public static int[] AppBarLayout_Layout;

            public static int[] AppCompatImageView;

            public static int[] AppCompatSeekBar;

            public static int[] AppCompatTextHelper;

            public static int[] AppCompatTextView;

            public static int[] AppCompatTheme;

            public static int[] BottomAppBar;

            public static int[] BottomNavigationView;

            public static int[] BottomSheetBehavior_Layout;

            public static int[] ButtonBarLayout;

            public static int[] CardView;

            public static int[] Chip;

            public static int[] ChipGroup;

            public static int[] CollapsingToolbarLayout;

            public static int[] CollapsingToolbarLayout_Layout;

            public static int[] ColorStateListItem;

            public static int[] CompoundButton;

            public static int[] CoordinatorLayout;

            public static int[] CoordinatorLayout_Layout;

            public static int[] DesignTheme;

            public static int[] DrawerArrowToggle;

            public static int[] FloatingActionButton;

            public static int[] FloatingActionButton_Behavior_Layout;

            public static int[] FlowLayout;

            public static int[] FontFamily;

            public static int[] FontFamilyFont;

            public static int[] ForegroundLinearLayout;

            public static int[] GradientColor;

            public static int[] GradientColorItem;

            public static int[] LinearLayoutCompat;

            public static int[] LinearLayoutCompat_Layout;

            public static int[] ListPopupWindow;

            public static int[] LoadingImageView;

            public static int[] MaterialButton;

            public static int[] MaterialCardView;

            public static int[] MaterialComponentsTheme;

            public static int[] MediaRouteButton;

            public static int[] MenuGroup;

            public static int[] MenuItem;

            public static int[] MenuView;

            public static int[] NavigationView;

            public static int[] PopupWindow;

            public static int[] PopupWindowBackgroundState;

            public static int[] RecycleListView;

            public static int[] RecyclerView;

            public static int[] ScrimInsetsFrameLayout;

            public static int[] ScrollingViewBehavior_Layout;

            public static int[] SearchView;

            public static int[] SignInButton;

            public static int[] Snackbar;

            public static int[] SnackbarLayout;

            public static int[] Spinner;

            public static int[] StateListDrawable;

            public static int[] StateListDrawableItem;

            public static int[] SwitchCompat;

            public static int[] TabItem;

            public static int[] TabLayout;

            public static int[] TextAppearance;

            public static int[] TextInputLayout;

            public static int[] ThemeEnforcement;

            public static int[] Toolbar;

            public static int[] View;

            public static int[] ViewBackgroundHelper;

            public static int[] ViewStubCompat;
        }

        public partial class Style
        {
            static Style()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Style()
            {
            }
        }

        public partial class Xml
        {
            // aapt resource value: 0x7f070000
            public const int file_paths = 2131165184;

            // aapt resource value: 0x7f070001
            public const int xamarin_essentials_fileprovider_file_paths = 2131165185;

            static Xml()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Xml()
            {
            }
        }
    }
}
#pragma warning restore 1591
