/*
 * A reusable page frame that exposes a title, an add action and three content slots as styled
 * properties for binding. The add button starts hidden and is shown whenever either AddCommand or
 * AddMenuItems holds a value, which OnPropertyChanged recomputes on each change to those two.
 * Tapping the title raises TitleTapped.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;

namespace TeacherStudio.Controls;

public partial class Page : UserControl
{
    public Page()
    {
        InitializeComponent();

        // Hidden by default; if neither AddCommand nor AddMenuItems is ever set, OnPropertyChanged
        // never runs the visibility check and the button stays hidden.
        AddButton.IsVisible = false;
    }

    /// <summary>
    /// Raised only by Title_OnTapped, with this Page as sender and empty EventArgs.
    /// </summary>
    public event EventHandler TitleTapped;

    #region Properties
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<Page, string>(nameof(Title));
    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
    public static readonly StyledProperty<IEnumerable<MenuItemViewModel>> AddMenuItemsProperty =
        AvaloniaProperty.Register<Page, IEnumerable<MenuItemViewModel>>(nameof(AddMenuItems));
    public IEnumerable<MenuItemViewModel> AddMenuItems
    {
        get => GetValue(AddMenuItemsProperty);
        set => SetValue(AddMenuItemsProperty, value);
    }
    public static readonly StyledProperty<ICommand> AddCommandProperty =
        AvaloniaProperty.Register<Page, ICommand>(nameof(AddCommand));
    public ICommand AddCommand
    {
        get => GetValue(AddCommandProperty);
        set => SetValue(AddCommandProperty, value);
    }
    public static readonly StyledProperty<object> InnerContentProperty =
        AvaloniaProperty.Register<Page, object>(nameof(InnerContent));
    public object InnerContent
    {
        get => GetValue(InnerContentProperty);
        set => SetValue(InnerContentProperty, value);
    }
    public static readonly StyledProperty<object> TopLeftContentProperty =
        AvaloniaProperty.Register<Page, object>(nameof(TopLeftContent));
    public object TopLeftContent
    {
        get => GetValue(TopLeftContentProperty);
        set => SetValue(TopLeftContentProperty, value);
    }

    public static readonly StyledProperty<object> TopRightContentProperty =
        AvaloniaProperty.Register<Page, object>(nameof(TopRightContent));
    public object TopRightContent
    {
        get => GetValue(TopRightContentProperty);
        set => SetValue(TopRightContentProperty, value);
    }
    #endregion

    private void Title_OnTapped(object sender, TappedEventArgs e)
    {
        // The null-conditional call makes a tap with no subscribers do nothing.
        TitleTapped?.Invoke(this, new EventArgs());
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);

        // Visibility depends on both properties, so clearing one keeps the button shown while the
        // other is set, e.g. AddCommand set to null with AddMenuItems still holding a list.
        if (change.Property == AddCommandProperty || change.Property == AddMenuItemsProperty)
        {
            AddButton.IsVisible = AddCommand is not null || AddMenuItems is not null;
        }
    }
}
