/*
 * A collapsible dropdown: tapping the header expands or collapses a container of labels built from
 * ItemsSource, animating the container height, fading the labels and rotating an arrow image. The
 * items list mirrors the container children by index, so later changes to ItemTextPropertyName or
 * ItemTappedCommand update labels that already exist. The expand and collapse animations are only
 * built once a non-null ItemsSource arrives, and header taps do nothing before that. During an
 * animation, commandCanExecute is false so the header command is disabled, and each animation's
 * finished callback turns it back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class DropdownView : ContentView
    {
        /// <summary>
        /// Length in milliseconds of the height animation and of the arrow rotation.
        /// </summary>
        private static readonly uint ANIMATION_DURATION = 300u;
        /// <summary>
        /// Height requested for each item label, also used to compute the fully expanded container
        /// height.
        /// </summary>
        private static readonly double ITEM_HEIGHT = 25.0;
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create ("HeaderText", typeof (string), typeof (DropdownView),
            string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// Typed as ICollection so that Count is available for the expanded height; the default is
        /// null.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create ("ItemsSource", typeof (ICollection), typeof (DropdownView), default (IList));

        public static readonly BindableProperty ItemTextPropertyNameProperty = BindableProperty.Create ("ItemTextPropertyName", typeof (string),
            typeof (DropdownView), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create ("ItemTappedCommand", typeof (ICommand), typeof (DropdownView));

        public string HeaderText
        {
            get => (string)GetValue (HeaderTextProperty);
            set => SetValue (HeaderTextProperty, value);
        }

        public ICollection ItemsSource
        {
            get => (ICollection)GetValue (ItemsSourceProperty);
            set => SetValue (ItemsSourceProperty, value);
        }

        public string ItemTextPropertyName
        {
            get => (string)GetValue (ItemTextPropertyNameProperty);
            set => SetValue (ItemTextPropertyNameProperty, value);
        }

        public ICommand ItemTappedCommand
        {
            get => (ICommand)GetValue (ItemTappedCommandProperty);
            set => SetValue (ItemTappedCommandProperty, value);
        }

        private TapGestureRecognizer tapGestureRecognizer;
        private Action<double> animationCallback;
        private Action<double, bool> expandAnimationFinished;
        private Action<double, bool> collapseAnimationFinished;
        private Animation expandAnimation;
        private Animation collapseAnimation;
        /// <summary>
        /// Gate read by the header command's canExecute; false while a height animation runs.
        /// </summary>
        private bool commandCanExecute;
        /// <summary>
        /// Snapshot of ItemsSource in enumeration order; index i matches child i of
        /// layItemsContainer.
        /// </summary>
        private List<object> items;

        public DropdownView ()
        {
            InitializeComponent ();
            
            // Shared by both animations; each interpolated value becomes the container's
            // HeightRequest.
            this.animationCallback = (newHeight) =>
            {
                this.layItemsContainer.HeightRequest = newHeight;
            };
            // ChangeCanExecute raises CanExecuteChanged so the header recognizer re-queries the
            // now true flag and accepts taps again.
            this.expandAnimationFinished = (d, b) =>
            {
                commandCanExecute = true;
                ((Command)this.tapGestureRecognizer.Command).ChangeCanExecute ();
            };
            this.collapseAnimationFinished = (d, b) =>
            {
                commandCanExecute = true;
                ((Command)this.tapGestureRecognizer.Command).ChangeCanExecute ();
            };
            
            // Taps are allowed from the start; the handler itself returns early until animations
            // exist.
            this.commandCanExecute = true;
            
            // Initiate tap gesture recognizer to header container
            this.tapGestureRecognizer = new TapGestureRecognizer ();
            this.tapGestureRecognizer.Command = new Command (this.HandleLayHeaderContainerTapped, () =>
            {
                return this.commandCanExecute;
            });
            this.layHeaderContainer.GestureRecognizers.Add (this.tapGestureRecognizer);
        }

        /// <summary>
        /// Pushes each bindable property change onto the child views, which live in the XAML part
        /// of the control.
        /// </summary>
        protected override void OnPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged (propertyName);

            if (propertyName == DropdownView.HeaderTextProperty.PropertyName)
            {
                this.lblHeader.Text = this.HeaderText;
            }
            else if (propertyName == DropdownView.ItemsSourceProperty.PropertyName)
            {
                // A null ItemsSource leaves existing labels, items and animations unchanged.
                if (this.ItemsSource != null)
                {
                    // Clear list
                    this.layItemsContainer.Children.Clear ();
                    
                    // Determine items
                    this.items = this.ItemsSource.Cast<object> ().ToList ();
                    
                    // Create Labels
                    foreach (var item in this.ItemsSource)
                    {
                        // Text is read by reflection from the property named by
                        // ItemTextPropertyName on the item's runtime type; a missing property or a
                        // non-string value leaves Text null. Opacity starts at 0 so labels stay
                        // hidden until an expand fades them in.
                        var label = new Label ()
                        {
                            Text = item.GetType ().GetProperty (this.ItemTextPropertyName)?.GetValue (item) as string,
                            VerticalTextAlignment = TextAlignment.Center,
                            HorizontalTextAlignment = TextAlignment.Start,
                            HeightRequest = DropdownView.ITEM_HEIGHT,
                            TextColor = Color.FromHex ("#6A737E"),
                            FontSize = 15,
                            Opacity = 0
                        };
                        
                        // If an item tapped command is specified bind it
                        if (this.ItemTappedCommand != null)
                        {
                            // Initialize the tap gesture recognizer
                            var tapGesture = new TapGestureRecognizer ()
                            {
                                Command = this.ItemTappedCommand,
                                CommandParameter = item
                            };
                            label.GestureRecognizers.Add (tapGesture);
                        }
                        
                        // Append label to container 
                        this.layItemsContainer.Children.Add (label);
                    }

                    // Calculate the total height requirement of the items
                    double requestedHeight = (DropdownView.ITEM_HEIGHT + this.layItemsContainer.Spacing) * this.ItemsSource.Count;

                    // Instantiate animations
                    this.expandAnimation = new Animation (this.animationCallback, 0, this.ItemsSource != null ? requestedHeight : 0);
                    // Example: 4 items and a container Spacing of 6 give (25 + 6) * 4 = 124, so
                    // expand animates the height 0 to 124 and collapse 124 to 0.
                    this.collapseAnimation = new Animation (this.animationCallback, this.ItemsSource != null ? requestedHeight : 0, 0);
                }
            }
            else if (propertyName == DropdownView.ItemTextPropertyNameProperty.PropertyName)
            {
                // Re-reads each label's text from the matching entry in items; before any
                // ItemsSource the container has no children and the loop does nothing.
                if (this.layItemsContainer.Children != null)
                {
                    for (int i = 0; i < this.layItemsContainer.Children.Count; ++i)
                    {
                        // Determine each level items
                        var item = this.items.ElementAt (i);

                        // Set text
                        var label = (Label)this.layItemsContainer.Children.ElementAt (i);
                        label.Text = item.GetType ().GetProperty (this.ItemTextPropertyName)?.GetValue (item) as string;
                    }
                }
            }
            else if (propertyName == DropdownView.ItemTappedCommandProperty.PropertyName)
            {
                // Adds a new recognizer to every label with the current command and the label's
                // own item as parameter; recognizers added earlier stay on the label.
                if (this.layItemsContainer.Children != null)
                {
                    for (int i = 0; i < this.layItemsContainer.Children.Count; ++i)
                    {
                        // Initialize the tap gesture recognizer
                        var tapGesture = new TapGestureRecognizer ()
                        {
                            Command = this.ItemTappedCommand,
                            CommandParameter = this.items.ElementAt (i)
                        };

                        // Append it to it's corresponding child
                        this.layItemsContainer.Children.ElementAt (i).GestureRecognizers.Add (tapGesture);
                    }
                }
            }
        }

        /// <summary>
        /// Ignores taps until ItemsSource has built the animations, then disables further taps
        /// until the chosen animation's finished callback runs.
        /// </summary>
        private void HandleLayHeaderContainerTapped ()
        {
            if (this.expandAnimation == null || this.collapseAnimation == null)
            {
                return;
            }

            // Reset flag
            commandCanExecute = false;

            // Notify command
            ((Command)this.tapGestureRecognizer.Command).ChangeCanExecute ();

            // Determine action
            if (this.layItemsContainer.HeightRequest > 0)
            {
                // A positive HeightRequest means the list is showing. The Xamarin.Forms default of
                // -1 and the value 0 both lead to expand, so the first tap opens the list.
                this.AnimateCollapse ();
            }
            else
            {
                this.AnimateExpand ();
            }
        }

        private void AnimateCollapse ()
        {
            // Runs at a 16 ms frame rate for ANIMATION_DURATION; the named animation is attached
            // to the container, and the finished callback restores the tap gate.
            this.layItemsContainer.Animate ("collapseAnimation", this.collapseAnimation, 16, DropdownView.ANIMATION_DURATION, Easing.Linear, this.collapseAnimationFinished);

            // Fade labels
            foreach (var label in this.layItemsContainer.Children)
            {
                // Labels fade out over 500 ms, longer than the 300 ms height collapse, so they
                // keep fading after the height reaches 0.
                label.FadeTo (0, 500, Easing.SinOut);
            }

            // Rotate
            Task.Factory.StartNew (() =>
            {
                // StartNew yields a Task wrapping RotateTo's Task, and Wait blocks only until
                // RotateTo has been started, not until the rotation ends. Rotating back to 0 marks
                // the collapsed state.
                return this.imgArrow.RotateTo (0, DropdownView.ANIMATION_DURATION, Easing.Linear);
            }).Wait ();
        }

        private void AnimateExpand ()
        {
            // Mirrors AnimateCollapse, running from 0 to the height computed when ItemsSource was
            // set.
            this.layItemsContainer.Animate ("expandAnimation", this.expandAnimation, 16, DropdownView.ANIMATION_DURATION, Easing.Linear, this.expandAnimationFinished);

            // Fade labels
            foreach (var label in this.layItemsContainer.Children)
            {
                // Labels fade in over 1000 ms, so they keep appearing after the height has reached
                // its full value at 300 ms.
                label.FadeTo (1, 1000, Easing.SinIn);
            }

            // Rotate
            Task.Factory.StartNew (() =>
            {
                // A 180 degree turn flips the arrow to mark the expanded state; AnimateCollapse
                // turns it back to 0.
                return this.imgArrow.RotateTo (180, DropdownView.ANIMATION_DURATION, Easing.Linear);
            }).Wait ();
        }
    }
}
