/*
 * Builds a set of Avalonia styles for the SatialInterfaces calendar controls, along with two
 * resources those styles share. Populate first registers both resources on the root Styles and
 * then appends the styles in order. One later style reads both resources back by key, so the
 * resources must be added first. Templates and the converter sit in deferred factories that call
 * the XamlClosure_24 builders only when they are needed, and theme brushes are looked up
 * dynamically by key. gtz creates an empty Styles object and fills it through Populate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Avalonia.Metadata;
using Avalonia.Rendering;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Layout;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Animation;
using Avalonia.Controls.Shapes;
using Avalonia.Styling;
using Avalonia.Threading;
using Avalonia.Platform;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Utilities;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml.MarkupExtensions;
using SatialInterfaces.Controls.Calendar;
using Avalonia.Controls.Converters;

namespace CompiledAvaloniaXaml
{
    public partial class ip
    {
        /// <summary>
        /// Fills rootInstance in place. The same param service provider goes to every deferred
        /// factory and markup extension, so resource lookups and bindings resolve against it.
        /// </summary>
        public static void Populate(global::System.IServiceProvider param, global::Avalonia.Styling.Styles rootInstance)
        {
            // Casts the root's resources to a ResourceDictionary; both entries below go into this
            // dictionary.
            var resources = (global::Avalonia.Controls.ResourceDictionary)rootInstance.Resources;
            // The converter object is not created here. The factory calls XamlClosure_24.Build_1
            // only when the entry is first read, which happens in the MainScrollViewer style
            // further down.
            resources.AddDeferred("XOffsetThresholdConverter", global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<object>(XamlClosure_24.Build_1, param));
            // Stored as a double (8d) and later passed as the converter parameter in that same
            // MainScrollViewer style.
            resources.Add("XOffsetThreshold", 8d);
            // Every AppointmentControl gets no border and rounded corners of 3 on each corner.
            // Thickness order is left, top, right, bottom, so only the right margin is 2. Child is
            // a Template, so each control gets its own tree from Build_2 rather than sharing one
            // instance.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.AppointmentControl)), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Border.BorderThicknessProperty, Value = new global::Avalonia.Thickness(0d,0d,0d,0d)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Border.CornerRadiusProperty, Value = new global::Avalonia.CornerRadius(3d,3d,3d,3d)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Decorator.ChildProperty,Value = new global::Avalonia.Markup.Xaml.Templates.Template{Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.Control>(XamlClosure_24.Build_2, param)}},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Layout.Layoutable.MarginProperty, Value = new global::Avalonia.Thickness(0d,0d,2d,0d)}}});
            // Matches a Border with class selectedAppointment that sits inside an
            // AppointmentControl with the :selected pseudo-class. The border brush is a dynamic
            // resource, so it is resolved by key at runtime and follows changes to that resource.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.AppointmentControl)), ":selected")), typeof(global::Avalonia.Controls.Border)), "selectedAppointment"), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Border.BorderBrushProperty,Value = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension ("ControlStrongStrokeColorDefaultBrush").ProvideValue(param)}}});
            // Ticks are 100-nanosecond units: 216000000000 ticks is 21600 seconds (6:00) and
            // 648000000000 ticks is 64800 seconds (18:00). The whole visual tree of the control
            // comes from Build_3 when the template is applied, and each group of appointments gets
            // a right margin of 6.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl)), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::SatialInterfaces.Controls.Calendar.CalendarControl.AppointmentGroupMarginProperty, Value = new global::Avalonia.Thickness(0d,0d,6d,0d)},
                 new global::Avalonia.Styling.Setter{Property = global::SatialInterfaces.Controls.Calendar.CalendarControl.BeginOfTheDayProperty, Value = System.TimeSpan.FromTicks(216000000000L)},
                 new global::Avalonia.Styling.Setter{Property = global::SatialInterfaces.Controls.Calendar.CalendarControl.EndOfTheDayProperty, Value = System.TimeSpan.FromTicks(648000000000L)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty, Value = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate{Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.Control>(XamlClosure_24.Build_3, param)}}}});
            // Applies to every Button anywhere inside a CalendarControl. Colour 0x00ffffff has
            // alpha 0, so the background is fully transparent. These buttons also get no border or
            // padding and are aligned to the top, and the named-button styles below add content on
            // top of these setters.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl))), typeof(global::Avalonia.Controls.Button)), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty, Value = new global::Avalonia.Media.SolidColorBrush{Color = global::Avalonia.Media.Color.FromUInt32(0x00ffffffu)}},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Primitives.TemplatedControl.BorderThicknessProperty, Value = new global::Avalonia.Thickness(0d,0d,0d,0d)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Primitives.TemplatedControl.PaddingProperty, Value = new global::Avalonia.Thickness(0d,0d,0d,0d)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, Value = global::Avalonia.Layout.VerticalAlignment.Top}}});
            // Matches only the Button named PreviousDayButton inside a calendar. Its content is
            // built by Build_4 as a new instance for each matching button.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl))), typeof(global::Avalonia.Controls.Button)), "PreviousDayButton"), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.ContentControl.ContentProperty,Value = new global::Avalonia.Markup.Xaml.Templates.Template{Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.Control>(XamlClosure_24.Build_4, param)}}}});
            // Works the same way for the button named NextDayButton, with its content built by
            // Build_5.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl))), typeof(global::Avalonia.Controls.Button)), "NextDayButton"), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.ContentControl.ContentProperty,Value = new global::Avalonia.Markup.Xaml.Templates.Template{Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.Control>(XamlClosure_24.Build_5, param)}}}});
            // Fixes the height of the calendar's DayScrollViewer at 20, whatever its content would
            // otherwise measure.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl))), typeof(global::Avalonia.Controls.ScrollViewer)), "DayScrollViewer"), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Layout.Layoutable.HeightProperty, Value = 20d}}});
            // The binding path is Self plus Offset, so the source is the same property the setter
            // targets, and the converted value of the current offset becomes the offset. Reading
            // resources here triggers the deferred converter build from the top of the method,
            // which is why both keys must already be registered. The result is cast to
            // IValueConverter, and the parameter is the double 8.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl))), typeof(global::Avalonia.Controls.ScrollViewer)), "MainScrollViewer"), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.ScrollViewer.OffsetProperty,Value = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension{Path = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.CompiledBindingPathBuilder(1).Self().Property(global::Avalonia.Controls.ScrollViewer.OffsetProperty, global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor).Build(), Converter = (global::Avalonia.Data.Converters.IValueConverter)resources["XOffsetThresholdConverter"], ConverterParameter = resources["XOffsetThreshold"]}.ProvideValue(param)}}});
            // Every TextBlock inside a calendar gets a margin of 4 on the left and right and none
            // above or below.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Descendant(global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.CalendarControl))), typeof(global::Avalonia.Controls.TextBlock)), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Layout.Layoutable.MarginProperty, Value = new global::Avalonia.Thickness(4d,0d,4d,0d)}}});
            // Each HourCell gets a border of half a pixel on every side, drawn with the
            // ControlStrokeColorDefault resource. Each cell's child tree is built fresh by
            // Build_6.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.HourCell)), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Border.BorderBrushProperty,Value = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension ("ControlStrokeColorDefault").ProvideValue(param)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Border.BorderThicknessProperty, Value = new global::Avalonia.Thickness(0.5,0.5,0.5,0.5)},
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Decorator.ChildProperty,Value = new global::Avalonia.Markup.Xaml.Templates.Template{Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<global::Avalonia.Controls.Control>(XamlClosure_24.Build_6, param)}}}});
            // The WeekendControl background uses the same ControlStrokeColorDefault key as the
            // HourCell border, so both follow that one resource.
            rootInstance.Add(
                 new global::Avalonia.Styling.Style {Selector = global::Avalonia.Styling.Selectors.OfType(null, typeof(global::SatialInterfaces.Controls.Calendar.WeekendControl)), Setters = {
                 new global::Avalonia.Styling.Setter{Property = global::Avalonia.Controls.Border.BackgroundProperty,Value = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension ("ControlStrokeColorDefault").ProvideValue(param)}}});
        }
        /// <summary>
        /// Returns a new Styles object: it creates the container and lets Populate add the
        /// resources and styles, so callers get a fully filled object.
        /// </summary>
        public static global::Avalonia.Styling.Styles gtz(global::System.IServiceProvider prov)
        {
            var rootInstance = new global::Avalonia.Styling.Styles();
            // Populate must run before the return, because the new Styles is empty until then.
            Populate(prov, rootInstance);
            return rootInstance;
        }
    }
}
