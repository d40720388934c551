/*
 * Holds a chart layout's content size, viewport size and X/Y position as Silverlight dependency
 * properties, and reports changes to them as INotifyPropertyChanged notifications. All six
 * properties share one static PropertyChangeCallBack. It maps the changed property to its name
 * constant, lets subclasses react to content-width changes, and then raises PropertyChanged on the
 * instance. A separate OnLayoutUpdate event fires only when a caller invokes Update. Both events
 * live in private delegate fields so that the static callback and the setters can invoke them
 * directly.
 */
#region

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using MELVAVIA.NET.SH.Silverlight.Charts.Core;

#endregion

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// T is the element type of Items. The class is abstract; a subclass such as TimeLayout adds
    /// behaviour by overriding ContentWidthPropertyChanged.
    /// </summary>
    public abstract class Layout<T> : FrameworkElement, ILayout<T>, INotifyPropertyChanged
    {
        #region Constants

        /// <summary>
        /// Each name is used both as the registered dependency property name and as the
        /// PropertyName in change notifications, so it must match the CLR property name for
        /// bindings to resolve it.
        /// </summary>
        public const string CONTENT_HEIGHT_PROPERTY = "ContentHeight";
        public const string CONTENT_WIDTH_PROPERTY = "ContentWidth";

        public const string VIEWPORT_HEIGHT_PROPERTY = "ViewPortHeight";

        public const string VIEWPORT_WIDTH_PROPERTY = "ViewPortWidth";

        public const string XPOSITION_PROPERTY = "XPosition";
        public const string YPOSITION_PROPERTY = "YPosition";

        #endregion

        #region Static Fields

        /// <summary>
        /// Identifies the <see cref="ContentHeight"/> dependency property.
        /// </summary>
        public static DependencyProperty ContentHeightProperty =
            DependencyProperty.Register(CONTENT_HEIGHT_PROPERTY,
                                        typeof (double),
                                        typeof (Layout<T>),
                                        new PropertyMetadata(0d, PropertyChangeCallBack));

        /// <summary>
        /// Identifies the <see cref="ContentWidth"/> dependency property.
        /// </summary>
        public static DependencyProperty ContentWidthProperty =
            DependencyProperty.Register(CONTENT_WIDTH_PROPERTY,
                                        typeof (double),
                                        typeof (Layout<T>),
                                        new PropertyMetadata(0d, PropertyChangeCallBack));


        /// <summary>
        /// Identifies the <see cref="ViewPortHeight"/> dependency property.
        /// </summary>
        public static DependencyProperty ViewPortHeightProperty = DependencyProperty.Register(
            VIEWPORT_HEIGHT_PROPERTY,
            typeof (double),
            typeof (Layout<T>),
            new PropertyMetadata(0d, PropertyChangeCallBack));

        /// <summary>
        /// Identifies the <see cref="ViewPortWidth"/> dependency property.
        /// </summary>
        public static DependencyProperty ViewPortWidthProperty =
            DependencyProperty.Register(VIEWPORT_WIDTH_PROPERTY,
                                        typeof (double),
                                        typeof (Layout<T>),
                                        new PropertyMetadata(0d, PropertyChangeCallBack));




        /// <summary>
        /// Registered like the others, with a default of 0 and the shared callback, so changes
        /// reach listeners under XPOSITION_PROPERTY.
        /// </summary>
        public static DependencyProperty XPositionProperty =
            DependencyProperty.Register(XPOSITION_PROPERTY,
                                        typeof (double),
                                        typeof (Layout<T>),
                                        new PropertyMetadata(0d, PropertyChangeCallBack));

        public static DependencyProperty YPositionProperty =
            DependencyProperty.Register(YPOSITION_PROPERTY,
                                        typeof (double),
                                        typeof (Layout<T>),
                                        new PropertyMetadata(0d, PropertyChangeCallBack));

        #endregion

        #region Fields

        /// <summary>
        /// Backs OnLayoutUpdate; only Update invokes it.
        /// </summary>
        private LayoutUpdate layoutDelegate;
        /// <summary>
        /// Backs PropertyChanged. Both the static callback and the ViewPortWidth setter read it
        /// directly.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedDelegate;

        #endregion

        #region Events

        public event LayoutUpdate OnLayoutUpdate
        {
            add { layoutDelegate += value; }
            remove { layoutDelegate -= value; }
        }

        #endregion
        #region Static Methods
        /// <summary>
        /// Callback method responds to the DependencyPropertyChangedEventArgs of the <see cref="Layout{T}"/>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        protected static void PropertyChangeCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // The callback is registered only for Layout<T> properties, so sender is expected to
            // be the owning layout.
            Layout<T> layout = sender as Layout<T>;
            string propertyName = string.Empty;
            // The chain compares args.Property against each static identifier to choose the name
            // to report.
            if (args.Property.Equals(ContentHeightProperty))
            {
                propertyName = Layout<T>.CONTENT_HEIGHT_PROPERTY;
            }
            else if (args.Property.Equals(ContentWidthProperty))
            {
                // Only a content-width change calls the virtual hook, and it runs before
                // PropertyChanged is raised, so subclass handlers already see the new stored
                // value.
                layout.ContentWidthPropertyChanged(sender, args);
                propertyName = Layout<T>.CONTENT_WIDTH_PROPERTY;
            }
            else if (args.Property.Equals(ViewPortHeightProperty))
            {
                propertyName = Layout<T>.VIEWPORT_HEIGHT_PROPERTY;
            }
            else if (args.Property.Equals(ViewPortWidthProperty))
            {
                propertyName = Layout<T>.VIEWPORT_WIDTH_PROPERTY;
            }
            else if (args.Property.Equals(XPositionProperty))
            {
                propertyName = Layout<T>.XPOSITION_PROPERTY;
            }
            else
            {
                // Any property not matched above is reported as YPosition, so a new dependency
                // property wired to this callback needs its own branch.
                propertyName = Layout<T>.YPOSITION_PROPERTY;
            }
            // With no subscribers nothing is raised; listeners receive the layout as sender.
            if (layout.propertyChangedDelegate != null)
                layout.propertyChangedDelegate(layout, new PropertyChangedEventArgs(propertyName));


        }    
        #endregion

        #region Methods

        /// <summary>
        /// Empty by default. PropertyChangeCallBack passes it the original change args, so an
        /// override can read OldValue and NewValue; TimeLayout converts them into zoom values.
        /// </summary>
        protected virtual void ContentWidthPropertyChanged(DependencyObject sender,
                                                           DependencyPropertyChangedEventArgs args)
        {
        }

        #endregion

        #region ILayout<T> Members

        /// <summary>
        /// A plain auto-property, not a dependency property, so assigning a new collection raises
        /// no PropertyChanged.
        /// </summary>
        public ObservableCollection<T> Items { get; set; }

        #endregion

        #region ILayoutProvider Members

        /// <summary>
        /// Gets or sets the height of the ViewPort.
        /// </summary>
        /// <value>The height of the ViewPort.</value>
        public double ViewPortHeight
        {
            get { return (double) GetValue(ViewPortHeightProperty); }
            set { SetValue(ViewPortHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the ViewPort.
        /// </summary>
        /// <value>The width of the ViewPort.</value>
        public double ViewPortWidth
        {
            get { return (double) GetValue(ViewPortWidthProperty); }
            set
            {
                // SetValue fires PropertyChangeCallBack only when the value actually changes. The
                // explicit raise below runs on every assignment through this setter, even an
                // unchanged one. Bindings and styles call SetValue directly and skip that raise.
                SetValue(ViewPortWidthProperty, value);
                if (propertyChangedDelegate != null)
                    propertyChangedDelegate(this, new PropertyChangedEventArgs(VIEWPORT_WIDTH_PROPERTY));
            }
        }

        /// <summary>
        /// Gets or sets the height of the Content.
        /// </summary>
        /// <value>The height of the Content.</value>
        public double ContentHeight
        {
            get { return (double) GetValue(ContentHeightProperty); }
            set { SetValue(ContentHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the Content.
        /// </summary>
        /// <value>The width of the Content.</value>
        public double ContentWidth
        {
            get { return (double) GetValue(ContentWidthProperty); }
            // Setting this goes through PropertyChangeCallBack to ContentWidthPropertyChanged; in
            // TimeLayout this is how a new content width becomes a ZoomChanged event.
            set { SetValue(ContentWidthProperty, value); }
        }


        /// <summary>
        /// Gets or sets the X position.
        /// </summary>
        /// <value>The X position.</value>
        public double XPosition
        {
            get { return (double) (GetValue(XPositionProperty)); }
            set { SetValue(XPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Y position.
        /// </summary>
        /// <value>The Y position.</value>
        public double YPosition
        {
            get { return (double) GetValue(YPositionProperty); }
            set { SetValue(YPositionProperty, value); }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Subscriptions go to propertyChangedDelegate, which the callback and the ViewPortWidth
        /// setter invoke.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedDelegate += value; }
            remove { propertyChangedDelegate -= value; }
        }

        #endregion

        /// <summary>
        /// Raises OnLayoutUpdate with a LayoutUpdateEventArgs built from this layout, and does
        /// nothing when no handler is attached. No property change calls it, so callers must invoke
        /// it after adjusting the layout.
        /// </summary>
        public virtual void Update()
        {
            if (layoutDelegate != null)
                layoutDelegate(this, new LayoutUpdateEventArgs(this));
        }
    }
}
