/*
 * Builds two Avalonia visual trees in code and returns each root as an object. Build_2 fills a
 * Grid with four overlaid children: an accent-coloured frame, a frame in the appointment's colour,
 * a named selection frame, and a clipped panel showing the begin time and text. Most of their
 * values come from the nearest AppointmentControl ancestor through AppointmentBinding. Build_3
 * returns a ContentPresenter whose appearance and content follow the templated parent through
 * template bindings. Both use the service provider to resolve static resources, and they register
 * names only when that provider supplies an INameScope.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using MelmenixInterfaces.Controls.Calendar;

namespace CompiledAvaloniaXaml
{
    public partial class ip
    {
        private partial class XamlClosure_24
        {
            /// <summary>
            /// Children get no row or column, so all four share the grid's single cell and are
            /// drawn in the order added: the accent frame lies at the bottom and the text panel on
            /// top.
            /// </summary>
            public static object Build_2(IServiceProvider serviceProvider)
            {
                var grid = new Grid();

                // Accent-coloured frame
                var accentBorder = new Border();
                grid.Children.Add(accentBorder);
                accentBorder.SetValue(Border.BorderThicknessProperty, new Thickness(3, 3, 3, 3), BindingPriority.Template);
                accentBorder.Bind(Border.CornerRadiusProperty, AppointmentBinding("CornerRadius"));
                // Background and BorderBrush each get their own brush from a separate
                // CreateAccentBrush call, so each looks up the resource independently.
                accentBorder.SetValue(Border.BackgroundProperty, CreateAccentBrush(serviceProvider), BindingPriority.Template);
                accentBorder.SetValue(Border.BorderBrushProperty, CreateAccentBrush(serviceProvider), BindingPriority.Template);

                // Frame in the appointment's own colour
                var colorBorder = new Border();
                grid.Children.Add(colorBorder);
                colorBorder.SetValue(Border.BorderThicknessProperty, new Thickness(3, 3, 3, 3), BindingPriority.Template);
                colorBorder.Bind(Border.CornerRadiusProperty, AppointmentBinding("CornerRadius"));
                // The border is passed as anchor because the brush is not a visual, and the
                // ancestor search for AppointmentControl must start from an element that sits in
                // the tree.
                colorBorder.SetValue(Border.BackgroundProperty, CreateAppointmentColorBrush(colorBorder), BindingPriority.Template);
                colorBorder.SetValue(Border.BorderBrushProperty, CreateAppointmentColorBrush(colorBorder), BindingPriority.Template);

                // Selection frame
                var selectionBorder = new Border();
                grid.Children.Add(selectionBorder);
                selectionBorder.SetValue(Border.BorderThicknessProperty, new Thickness(3, 3, 3, 3), BindingPriority.Template);
                // No brush is set on this border here, so everything it shows beyond thickness and
                // corners must come from styles matching this class.
                selectionBorder.Classes.Add("selectedAppointment");
                selectionBorder.Bind(Border.CornerRadiusProperty, AppointmentBinding("CornerRadius"));
                // The name lets code look this border up by name when the provider carries a name
                // scope.
                RegisterName(serviceProvider, "SelectionBorder", selectionBorder);

                // Begin time and text
                var textPanel = new StackPanel();
                grid.Children.Add(textPanel);
                // Clipping, together with a MaxHeight taken from the nearest Grid ancestor (this
                // grid), keeps long text from spilling past the appointment box.
                textPanel.SetValue(Visual.ClipToBoundsProperty, true, BindingPriority.Template);
                textPanel.Bind(Layoutable.MaxHeightProperty, new Binding("Bounds.Height")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(Grid) }
                });

                var beginText = new TextBlock();
                textPanel.Children.Add(beginText);
                beginText.SetValue(TextBlock.FontWeightProperty, FontWeight.Bold, BindingPriority.Template);
                SetStaticResource(beginText, TextBlock.ForegroundProperty, serviceProvider, "TextOnAccentFillColorPrimaryBrush");
                beginText.SetValue(Layoutable.MarginProperty, new Thickness(8, 8, 8, 0), BindingPriority.Template);
                var beginBinding = AppointmentBinding("Begin");
                // "{0:t}" applies the short time pattern, so a Begin of 14:30 shows as "14:30" or
                // "2:30 PM" depending on culture.
                beginBinding.StringFormat = "{0:t}";
                beginText.Bind(TextBlock.TextProperty, beginBinding);
                beginText.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap, BindingPriority.Template);

                var text = new TextBlock();
                textPanel.Children.Add(text);
                SetStaticResource(text, TextBlock.ForegroundProperty, serviceProvider, "TextOnAccentFillColorPrimaryBrush");
                // The top margin is 0 so the text sits directly under the begin time, which
                // already has the 8-unit top margin.
                text.SetValue(Layoutable.MarginProperty, new Thickness(8, 0, 8, 0), BindingPriority.Template);
                text.Bind(TextBlock.TextProperty, AppointmentBinding("Text"));
                text.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap, BindingPriority.Template);

                return grid;
            }

            public static object Build_3(IServiceProvider serviceProvider)
            {
                var presenter = new ContentPresenter();
                // The name is set and registered so that lookups by this name in the template's
                // scope find the presenter.
                RegisterName(serviceProvider, "PART_ContentPresenter", presenter);
                // Each TemplateBinding forwards one property of the templated parent, so changing
                // Padding or Content on the control updates the presenter.
                presenter.Bind(ContentPresenter.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
                presenter.Bind(ContentPresenter.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
                presenter.Bind(ContentPresenter.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
                presenter.Bind(ContentPresenter.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
                presenter.Bind(ContentPresenter.ContentTemplateProperty, new TemplateBinding(ContentControl.ContentTemplateProperty));
                presenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
                presenter.Bind(ContentPresenter.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
                presenter.Bind(ContentPresenter.VerticalContentAlignmentProperty, new TemplateBinding(ContentControl.VerticalContentAlignmentProperty));
                presenter.Bind(ContentPresenter.HorizontalContentAlignmentProperty, new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty));
                return presenter;
            }

            /// <summary>
            /// A new Binding is created on each call, resolved against the closest
            /// AppointmentControl ancestor. If there is no such ancestor, the target gets no value
            /// from it.
            /// </summary>
            private static Binding AppointmentBinding(string path)
            {
                return new Binding(path)
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(AppointmentControl) }
                };
            }

            private static SolidColorBrush CreateAccentBrush(IServiceProvider serviceProvider)
            {
                var brush = new SolidColorBrush();
                SetStaticResource(brush, SolidColorBrush.ColorProperty, serviceProvider, "SystemAccentColor");
                return brush;
            }

            private static SolidColorBrush CreateAppointmentColorBrush(Control anchor)
            {
                var brush = new SolidColorBrush();
                // The anchor supplies the starting point for the FindAncestor lookup that the
                // brush cannot supply itself.
                brush.Bind(SolidColorBrush.ColorProperty, AppointmentBinding("Color"), anchor);
                return brush;
            }

            private static void SetStaticResource(AvaloniaObject target, AvaloniaProperty property, IServiceProvider serviceProvider, string resourceKey)
            {
                var value = new StaticResourceExtension(resourceKey).ProvideValue(serviceProvider);
                // A provided binding is attached as a binding. Any other value is set at Template
                // priority, so a local value set on the element takes precedence.
                if (value is IBinding binding)
                    target.Bind(property, binding);
                else
                    target.SetValue(property, value, BindingPriority.Template);
            }

            private static void RegisterName(IServiceProvider serviceProvider, string name, StyledElement element)
            {
                element.Name = name;
                (serviceProvider.GetService(typeof(INameScope)) as INameScope)?.Register(name, element);
            }
        }
    }
}
