/*
 * Builds a scanner overlay as a one-column grid. Translucent primary-colored bands cover five of
 * its six rows and leave the star-sized third row uncovered, so the view beneath shows through.
 * Labels in the bands take their text from the TopText, TopInstructions, BottomText and BottomCode
 * bindable properties. They can reach those properties because the constructor makes the control
 * its own binding context. Taps on the info image and clicks on the flash button are forwarded as
 * ImageButtonTapped and FlashButtonClicked, with the image or button as sender, while
 * ShowFlashButton drives the button's visibility and FlashCommand is copied onto the button
 * whenever it changes.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;

namespace Player.Controls
{
    public class ScannerOverly : Grid
    {
        /// <summary>
        /// The sender is typed as Button because the constructor invokes this with the flash button
        /// itself, not with the raw event sender.
        /// </summary>
        public delegate void FlashButtonClickedDelegate(Button sender, EventArgs e);
        public event FlashButtonClickedDelegate FlashButtonClicked;

        /// <summary>
        /// Raised with the info Image as sender, not the TapGestureRecognizer that saw the tap.
        /// </summary>
        public delegate void ImageTappedDelegate(Image sender, EventArgs e);
        public event ImageTappedDelegate ImageButtonTapped;

        /// <summary>
        /// Each text property defaults to String.Empty, so the bound labels start blank rather than
        /// null.
        /// </summary>
        public static readonly BindableProperty TopTextProperty = BindableProperty.Create("TopText", typeof(String),
            typeof(ScannerOverly), String.Empty);

        public static readonly BindableProperty TopInstructionsProperty = BindableProperty.Create("TopInstructions", typeof(String),
            typeof(ScannerOverly), String.Empty);

        public static readonly BindableProperty BottomCodeProperty = BindableProperty.Create("BottomCode", typeof(String),
            typeof(ScannerOverly), String.Empty);

        public static readonly BindableProperty BottomTextProperty = BindableProperty.Create("BottomText", typeof(String),
            typeof(ScannerOverly), String.Empty);

        /// <summary>
        /// Bound to the flash button's IsVisible, so the button stays hidden until this is set to
        /// true.
        /// </summary>
        public static readonly BindableProperty ShowFlashButtonProperty = BindableProperty.Create("ShowFlashButton", typeof(Boolean),
            typeof(ScannerOverly), false);

        /// <summary>
        /// OneWay by default; each change runs OnFlashCommandChanged, which pushes the new value
        /// onto the flash button.
        /// </summary>
        public static BindableProperty FlashCommandProperty =
            BindableProperty.Create("FlashCommand", typeof(ICommand), typeof(ScannerOverly), null,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: OnFlashCommandChanged);

        private Label lblTopText;
        private Label lblTopInstructions;
        private Label lblBottomText;
        private Label lblBottomCode;
        private Image imgInfo;
        private Button flash;

        public ScannerOverly()
        {
            // The labels and the flash button bind by property name ("TopText", "ShowFlashButton"
            // and so on), and pointing the context at the control makes those names resolve to its
            // own bindable properties. If BindingContext is later replaced with another object,
            // the child bindings look the names up on that object instead.
            this.BindingContext = this;

            RowSpacing = 0;

            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;

            // Rows, top to bottom: 70 title band, 60 instructions band, star-sized window, 70
            // bottom text, 70 bottom code, 45 info image. The fixed rows sum to 315, so on an
            // overlay 800 units tall the window row gets the remaining 485.
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(70, GridUnitType.Absolute) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(60, GridUnitType.Absolute) });
            // No BoxView is placed in this row, so it is the only uncovered one and takes all
            // leftover height.
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(70, GridUnitType.Absolute) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(70, GridUnitType.Absolute) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(45, GridUnitType.Absolute) });

            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // One identical 90%-opaque band per row except row 2; the bands are added before the
            // labels so the labels draw on top of them.
            Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = App.Primary,
                Opacity = 0.9
            }, 0, 0);
            Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = App.Primary,
                Opacity = 0.9
            }, 0, 1);
            Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = App.Primary,
                Opacity = 0.9
            }, 0, 3);
            Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = App.Primary,
                Opacity = 0.9
            }, 0, 4);
            Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = App.Primary,
                Opacity = 0.9
            }, 0, 5);

            // Anchored to the bottom of the 70-unit top band, which it shares with the flash
            // button.
            lblTopText = new Label
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Color.White,
                FontSize = 36,
                AutomationId = "zxingDefaultOverlay_TopTextLabel"
            };
            lblTopText.SetBinding(Label.TextProperty, new Binding("TopText"));
            Children.Add(lblTopText, 0, 0);

            lblTopInstructions = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FontSize = 14,
            };
            lblTopInstructions.SetBinding(Label.TextProperty, new Binding("TopInstructions"));
            Children.Add(lblTopInstructions, 0, 1);

            lblBottomText = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                FontSize = 14,
                AutomationId = "zxingDefaultOverlay_BottomTextLabel"
            };
            lblBottomText.SetBinding(Label.TextProperty, new Binding("BottomText"));
            Children.Add(lblBottomText, 0, 3);

            lblBottomCode = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                FontSize = 42,
                AutomationId = "zxingDefaultOverlay_BottomTextLabel"
            };
            lblBottomCode.SetBinding(Label.TextProperty, new Binding("BottomCode"));
            Children.Add(lblBottomCode, 0, 4);

            // The info image sits in the bottom row; tapping it raises ImageButtonTapped.
            imgInfo = new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = ImageSource.FromFile("information.png"),
                Margin = new Thickness(0, 0, 0, 20)
            };
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, e) =>
            {
                // Uses the captured imgInfo as sender; the ?. skips the call when no handler is
                // attached.
                ImageButtonTapped?.Invoke(imgInfo, e);
            };
            imgInfo.GestureRecognizers.Add(tapGestureRecognizer);
            Children.Add(imgInfo, 0, 5);


            // Added last and placed top-right in row 0, so it is drawn over the title band and
            // lblTopText.
            flash = new Button
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Text = "Flash",
                TextColor = Color.White,
                AutomationId = "zxingDefaultOverlay_FlashButton"
            };
            flash.SetBinding(IsVisibleProperty, new Binding("ShowFlashButton"));
            // This event is raised in addition to any FlashCommand, since OnFlashCommandChanged
            // also sets the same button's Command.
            flash.Clicked += (sender, e) =>
            {
                FlashButtonClicked?.Invoke(flash, e);
            };
            Children.Add(flash, 0, 0);
        }
        /// <summary>
        /// Typed wrappers over the bindable properties; setting one updates its bound label through
        /// the self binding context.
        /// </summary>
        public String TopText
        {
            get
            {
                return (String)this.GetValue(TopTextProperty);
            }
            set
            {
                SetValue(TopTextProperty, value);
            }
        }

        public String TopInstructions
        {
            get
            {
                return (String)this.GetValue(TopInstructionsProperty);
            }
            set
            {
                SetValue(TopInstructionsProperty, value);
            }
        }

        public String BottomCode
        {
            get
            {
                return (String)this.GetValue(BottomCodeProperty);
            }
            set
            {
                SetValue(BottomCodeProperty, value);
            }
        }

        public String BottomText
        {
            get
            {
                return (String)this.GetValue(BottomTextProperty);
            }
            set
            {
                SetValue(BottomTextProperty, value);
            }
        }

        public Boolean ShowFlashButton
        {
            get
            {
                return (Boolean)this.GetValue(ShowFlashButtonProperty);
            }
            set
            {
                SetValue(ShowFlashButtonProperty, value);
            }
        }

        public ICommand FlashCommand
        {
            get { return (ICommand)GetValue(FlashCommandProperty); }
            set { SetValue(FlashCommandProperty, value); }
        }
        /// <summary>
        /// Runs on every FlashCommand change. Returns early when bindable is not a ScannerOverly or
        /// its button has not been created yet. A value that is not an ICommand, including null,
        /// clears the button's command.
        /// </summary>
        private static void OnFlashCommandChanged(BindableObject bindable, object oldvalue, object newValue)
        {
            var view = bindable as ScannerOverly;
            if (view?.flash == null)
                return;

            view.flash.Command = newValue as ICommand;
        }
    }

}
