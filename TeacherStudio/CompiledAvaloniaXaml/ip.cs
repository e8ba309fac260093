/*
 * Fills Avalonia ResourceDictionary instances from three resource sets, each named by an avares
 * URI: fonts and icon strings, colors, and control themes. Each set has a populate method that
 * fills a dictionary the caller supplies, and a create method that makes an empty dictionary,
 * passes it to the populate method and returns it. Populating builds a XamlIlContext over the
 * service provider and the target dictionary. It then adds entries either as ready values or as
 * deferred factories that build their value later through that same context, and finally completes
 * the context's name scope. The three sets share no state with each other.
 */
using System;
using System.ComponentModel;
using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
namespace CompiledAvaloniaXaml 
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class ip
    {
        /// <summary>
        /// Puts 75 entries into the given dictionary: one deferred font entry followed by 74 plain
        /// string entries, each keyed by an icon name.
        /// </summary>
        public static unsafe void gts(IServiceProvider sp, Avalonia.Controls.ResourceDictionary rootInstance)
        {
            // The context carries the service provider, an object array handed to the context, and
            // the base URI of the source file; the deferred factory below captures this context,
            // so it builds its value against the same URI and root.
            XamlIlContext.Context<Avalonia.Controls.ResourceDictionary> context = new XamlIlContext.Context<Avalonia.Controls.ResourceDictionary>(sp, new object[] { (object)ip.km.Singleton }, "avares://TeacherStudio.Avalonia/Styles/Fonts.axaml");
            context.RootObject = rootInstance;
            // Both roots point at the caller's dictionary, so anything a deferred builder resolves
            // through the context sees this dictionary as its root.
            context.IntermediateRoot = rootInstance;
            // Reserves space for exactly the entries added below (1 deferred plus 74 strings =
            // 75), so the dictionary does not regrow while filling; an empty dictionary ends with
            // room for 75. Keep the number in step with the Add calls, though a mismatch only
            // changes how many times it regrows.
            rootInstance.EnsureCapacity(rootInstance.Count + 75);
            // AddDeferred stores a factory instead of a value, so Build_1 runs only when the key
            // is first looked up; the builder is passed as a raw function pointer cast to IntPtr,
            // which is why the method is unsafe.
            rootInstance.AddDeferred((object)"FluentIconFont", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_25.Build_1, context));
            // Each icon value is stored at once as a one-character string; callers look it up by
            // key rather than repeating the escape.
            rootInstance.Add((object)"HamburgerIcon", (object)"\uE700");
            rootInstance.Add((object)"HomeIcon", (object)"\uE80F");
            rootInstance.Add((object)"OpenFolderIcon", (object)"\uE838");
            rootInstance.Add((object)"OpenFileIcon", (object)"\uE8E5");
            rootInstance.Add((object)"CalendarIcon", (object)"\uE787");
            rootInstance.Add((object)"CalendarDayIcon", (object)"\uE8BF");
            rootInstance.Add((object)"CalendarWeekIcon", (object)"\uE8C0");
            rootInstance.Add((object)"ShopIcon", (object)"\uE719");
            rootInstance.Add((object)"PeopleIcon", (object)"\uE716");
            rootInstance.Add((object)"GiftBoxOpenIcon", (object)"\uF133");
            rootInstance.Add((object)"FeedbackIcon", (object)"\uE76E");
            rootInstance.Add((object)"SyncIcon", (object)"\uE895");
            rootInstance.Add((object)"SettingsIcon", (object)"\uE713");
            rootInstance.Add((object)"AddIcon", (object)"\uE710");
            rootInstance.Add((object)"DeleteIcon", (object)"\uE74D");
            rootInstance.Add((object)"EyeIcon", (object)"\uE7B3");
            rootInstance.Add((object)"SelectAllIcon", (object)"\uE8B3");
            rootInstance.Add((object)"MoreIcon", (object)"\uE712");
            rootInstance.Add((object)"BackIcon", (object)"\uE830");
            rootInstance.Add((object)"FilterIcon", (object)"\uE71C");
            rootInstance.Add((object)"DictionaryIcon", (object)"\uE82D");
            rootInstance.Add((object)"PreviousIcon", (object)"\uE892");
            rootInstance.Add((object)"NextIcon", (object)"\uE893");
            rootInstance.Add((object)"LibraryIcon", (object)"\uE8F1");
            rootInstance.Add((object)"HelpIcon", (object)"\uE897");
            rootInstance.Add((object)"ContactIcon", (object)"\uE77B");
            rootInstance.Add((object)"ClockIcon", (object)"\uED5A");
            rootInstance.Add((object)"ArrowUpIcon", (object)"\uE74A");
            rootInstance.Add((object)"ZoomInIcon", (object)"\uE8A3");
            rootInstance.Add((object)"ZoomOutIcon", (object)"\uE71F");
            rootInstance.Add((object)"EditIcon", (object)"\uE70F");
            rootInstance.Add((object)"ViewAllIcon", (object)"\uE8A9");
            rootInstance.Add((object)"AcceptIcon", (object)"\uE8FB");
            rootInstance.Add((object)"SaveIcon", (object)"\uE74E");
            rootInstance.Add((object)"CancelIcon", (object)"\uE711");
            rootInstance.Add((object)"RefreshIcon", (object)"\uE72C");
            rootInstance.Add((object)"LinkIcon", (object)"\uE71B");
            rootInstance.Add((object)"ActionCenterIcon", (object)"\uE91C");
            rootInstance.Add((object)"ActionCenterNotificationIcon", (object)"\uE7E7");
            rootInstance.Add((object)"AllAppsIcon", (object)"\uE71D");
            rootInstance.Add((object)"ContactInfoIcon", (object)"\uE779");
            rootInstance.Add((object)"BookmarksIcon", (object)"\uE8A4");
            rootInstance.Add((object)"ShowResultsIcon", (object)"\uE8BC");
            rootInstance.Add((object)"PermissionsIcon", (object)"\uE8D7");
            rootInstance.Add((object)"BulletedListIcon", (object)"\uE8FD");
            rootInstance.Add((object)"CheckListIcon", (object)"\uE9D5");
            rootInstance.Add((object)"SyncErrorIcon", (object)"\uEA6A");
            rootInstance.Add((object)"CertificateIcon", (object)"\uEB95");
            rootInstance.Add((object)"PhoneIcon", (object)"\uE717");
            rootInstance.Add((object)"MailIcon", (object)"\uE715");
            rootInstance.Add((object)"GoToTodayIcon", (object)"\uE8D1");
            rootInstance.Add((object)"BalloonIcon", (object)"\uED55");
            rootInstance.Add((object)"ShareIcon", (object)"\uE72D");
            rootInstance.Add((object)"ImportIcon", (object)"\uE8B5");
            rootInstance.Add((object)"EqualizerIcon", (object)"\uE9E9");
            rootInstance.Add((object)"CloudIcon", (object)"\uE753");
            rootInstance.Add((object)"SignOutIcon", (object)"\uF3B1");
            rootInstance.Add((object)"UploadIcon", (object)"\uE898");
            rootInstance.Add((object)"DownloadIcon", (object)"\uE896");
            rootInstance.Add((object)"WarningIcon", (object)"\uE7BA");
            rootInstance.Add((object)"LockIcon", (object)"\uE72E");
            rootInstance.Add((object)"UnlockIcon", (object)"\uE785");
            rootInstance.Add((object)"LikeIcon", (object)"\uE8E1");
            rootInstance.Add((object)"MapPinIcon", (object)"\uE707");
            rootInstance.Add((object)"PictureIcon", (object)"\uE8B9");
            rootInstance.Add((object)"BrowsePhotosIcon", (object)"\uE7C5");
            rootInstance.Add((object)"CameraIcon", (object)"\uE722");
            rootInstance.Add((object)"QuickNoteIcon", (object)"\uE70B");
            rootInstance.Add((object)"DocumentIcon", (object)"\uE8A5");
            rootInstance.Add((object)"StatusCircleQuestionMarkIcon", (object)"\uF142");
            rootInstance.Add((object)"ChevronDownIcon", (object)"\uE70D");
            rootInstance.Add((object)"ChevronRightIcon", (object)"\uE76C");
            rootInstance.Add((object)"SearchIcon", (object)"\uE721");
            rootInstance.Add((object)"PinIcon", (object)"\uE718");
            // Called after every entry is in place, so the name scope is closed only once the
            // dictionary is fully populated.
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// Convenience form for callers that need a new dictionary instead of filling one they
        /// already hold.
        /// </summary>
        public static Avalonia.Controls.ResourceDictionary gtt(IServiceProvider sp)
        {
            var rootInstance = new Avalonia.Controls.ResourceDictionary();
            gts(sp, rootInstance);
            return rootInstance;
        }

        /// <summary>
        /// Puts 17 color entries into the given dictionary: five immediate Color values and twelve
        /// deferred entries built by numbered builders.
        /// </summary>
        public static unsafe void gtu(IServiceProvider sp, Avalonia.Controls.ResourceDictionary rootInstance)
        {
            XamlIlContext.Context<Avalonia.Controls.ResourceDictionary> context = new XamlIlContext.Context<Avalonia.Controls.ResourceDictionary>(sp, new object[] { (object)ip.kj.Singleton }, "avares://TeacherStudio.Avalonia/Styles/Colors.axaml");
            context.RootObject = rootInstance;
            context.IntermediateRoot = rootInstance;
            var parent = rootInstance;
            // Makes the dictionary the current parent on the context's stack while entries are
            // added; the PopParent call below must stay paired with this push to keep the stack
            // balanced.
            context.PushParent(parent);
            // 17 matches the count of Add and AddDeferred calls that follow (3 + 5 + 2 + 7).
            parent.EnsureCapacity(parent.Count + 17);
            // FromUInt32 reads the number as ARGB with alpha in the top byte, so 0xFFF0EDE8 gives
            // A=255, R=240, G=237, B=232, a fully opaque color.
            parent.Add((object)"PageBg", (object)Avalonia.Media.Color.FromUInt32(0xFFF0EDE8u));
            parent.Add((object)"ShellBg", (object)Avalonia.Media.Color.FromUInt32(0xFF3B3B3Bu));
            parent.Add((object)"DialogBg", (object)Avalonia.Media.Color.FromUInt32(0xFFFFFFFFu));
            // Deferred colors use Build_1 through Build_12 on the same builder class in the order
            // they are added; each builder is tied to its key only by this call, so reordering
            // keys must keep each key with its builder.
            parent.AddDeferred((object)"AttentionBg", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_1, context));
            parent.AddDeferred((object)"AttentionFg", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_2, context));
            parent.AddDeferred((object)"GradeTextFg", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_3, context));
            parent.AddDeferred((object)"ValidationErrorFg", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_4, context));
            parent.AddDeferred((object)"NavigationBarFg", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_5, context));
            // Same ARGB layout: 0xFFFF8C00 is A=255, R=255, G=140, B=0.
            parent.Add((object)"SystemAccentColor", (object)Avalonia.Media.Color.FromUInt32(0xFFFF8C00u));
            parent.Add((object)"SystemAccentColorLight1", (object)Avalonia.Media.Color.FromUInt32(0xFFFFA500u));
            parent.AddDeferred((object)"TabItemHeaderForegroundSelected", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_6, context));
            parent.AddDeferred((object)"TabItemHeaderForegroundSelectedPressed", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_7, context));
            parent.AddDeferred((object)"TabItemHeaderForegroundUnselectedPointerOver", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_8, context));
            parent.AddDeferred((object)"TabItemHeaderForegroundUnselectedPressed", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_9, context));
            parent.AddDeferred((object)"TabItemHeaderForegroundSelectedPointerOver", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_10, context));
            parent.AddDeferred((object)"TabItemHeaderSelectedPipeFill", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_11, context));
            parent.AddDeferred((object)"DataGridCellFocusVisualPrimaryBrush", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_22.Build_12, context));
            // Pops the parent pushed above, after the last entry has been added and before the
            // name scope is completed.
            context.PopParent();
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// Creates an empty dictionary and fills it with the color set.
        /// </summary>
        public static Avalonia.Controls.ResourceDictionary gtv(IServiceProvider sp)
        {
            var rootInstance = new Avalonia.Controls.ResourceDictionary();
            gtu(sp, rootInstance);
            return rootInstance;
        }

        /// <summary>
        /// Fills the given dictionary with a single deferred entry for the control-themes file.
        /// </summary>
        public static unsafe void gtw(IServiceProvider sp, Avalonia.Controls.ResourceDictionary rootInstance)
        {
            // Uses its own context and base URI, so this set does not depend on the font or color
            // contexts.
            XamlIlContext.Context<Avalonia.Controls.ResourceDictionary> context = new XamlIlContext.Context<Avalonia.Controls.ResourceDictionary>(sp, new object[] { (object)ip.kk.Singleton }, "avares://TeacherStudio.Avalonia/Styles/ControlThemes.axaml");
            context.RootObject = rootInstance;
            context.IntermediateRoot = rootInstance;
            var parent = rootInstance;
            context.PushParent(parent);
            // The key is a Type object, not a string, so this entry is found by looking up that
            // control type; its value is built by XamlClosure_23.Build_1 on first lookup.
            parent.AddDeferred((object)typeof(Avalonia.Controls.DataGridColumnHeader), XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((IntPtr)(delegate*<IServiceProvider, object>)&ip.XamlClosure_23.Build_1, context));
            // Pops the single parent push made above, keeping the context's stack balanced.
            context.PopParent();
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// Creates an empty dictionary and fills it with the control-themes set.
        /// </summary>
        public static Avalonia.Controls.ResourceDictionary gtx(IServiceProvider sp)
        {
            var rootInstance = new Avalonia.Controls.ResourceDictionary();
            gtw(sp, rootInstance);
            return rootInstance;
        }
    }
}
