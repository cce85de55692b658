#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// ExtendLink domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("7a4c9bf1-be5a-47f5-9fd8-20d0416cef56")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ExtendLink.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ExtendLink.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ExtendLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// ExtendLink domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x7a4c9bf1, 0xbe5a, 0x47f5, 0x9f, 0xd8, 0x20, 0xd0, 0x41, 0x6c, 0xef, 0x56);

		/// <summary>
		/// Default constructor.
		/// </summary>
        /// <param name="store">Store where the element is to be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public ExtendLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor for partitioning.
		/// </summary>
        /// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public ExtendLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Control routing style

		/// <summary>
		/// Static, so every ExtendLink shares one style set, built on first access and never
		/// rebuilt.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Gets the StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The null check is the only guard, so two threads arriving together could each
				// build a style set and the last one assigned wins.
				if (ExtendLink.classStyleSet == null)
				{
					// CreateClassStyleSet calls InitializeResources, which makes the line dashed
					// for all extend links.
					ExtendLink.classStyleSet = this.CreateClassStyleSet();
				}
				return ExtendLink.classStyleSet;
			}
		}

		#endregion

		#region Control shape fields

		/// <summary>
		/// Shared by all ExtendLink instances; it is created on the first read and reused
		/// afterwards.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Gets the list of ShapeFields for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (ExtendLink.shapeFields == null)
				{
					// base.CreateShapeFields() should add shapefields 
					ExtendLink.shapeFields = base.CreateShapeFields();
				}
				return ExtendLink.shapeFields;
			}
		}

		#endregion

        #region Control decorators

        /// <summary>
        /// Shared by all ExtendLink instances, so the single SourceLabel decorator is defined once
        /// for the whole class.
        /// </summary>
        private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

        /// <summary>
        /// Raised the first time the Decorators property getter is called.
        /// Gives a chance for listeners to control layout, by setting the IsVisible and AdornmentId on the ShapeFields.
        /// </summary>
        public static event global::System.EventHandler DecoratorsInitialized;

        /// <summary>
        /// Gets the list of Decorators for this shape.
        /// </summary>
        /// <remarks>
        /// Decorators must be constructed lazily on demand. Users can set the IsVisible and AdornmentId on the ShapeFields 
        /// in the event handler for ExtendLink.DecoratorsInitialized event.
        /// </remarks>
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                if (ExtendLink.decorators == null)
                {
                    // base.CreateDecorators() should add decorators
                    ExtendLink.decorators = base.CreateDecorators();
                    // The delegate is copied to a local first so that a handler removed
                    // concurrently cannot cause a null call.
                    global::System.EventHandler handler = ExtendLink.DecoratorsInitialized;
                    if (handler != null)
                    {
                        // Raised only once, on the first read; handlers attached afterwards are
                        // never called.
                        handler(this, global::System.EventArgs.Empty);
                    }
                }
                return ExtendLink.decorators;
            }
        }

        /// <summary>
        /// Finds the decorator with the specified name created in the ExtendLink.InitializeDecorators method.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to find.</param>
        /// <returns>The decorator with the specified name or null if it cannot be found.</returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindExtendLinkDecorator(global::System.String decoratorName)
        {
            // Returns null until some ExtendLink has read Decorators, since nothing builds the
            // list here.
            if (ExtendLink.decorators == null)
            {
                return null;
            }
            return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(ExtendLink.decorators, decoratorName);
        }

        #endregion

        #region Control OnInitialize

        /// <summary>
        /// Initializes a newly created instance of this shape.
        /// </summary>
        public override void OnInitialize()
        {
            // The base is initialized before decorators are bound to this shape as host.
            base.OnInitialize();

            // Some decorators need host element to be set.
            foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
            {
                // The decorator list is shared, but the host binding is done again for each new
                // shape.
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }

        #endregion

        #region OnInitialize InitializeResources

		/// <summary>
		/// Initializes resources for the given StyleSet.
		/// </summary>
		/// <param name="classStyleSet">The StyleSet to initialize resources for.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			// Pens used when drawing the line.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// The dash style is the only pen setting overridden, so colour and width stay those of
			// the base style.
			penSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
		}
		#endregion

		#region Control instance resources
		/// <summary>
		/// Initializes instance resources for this shape.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// The null leaves the source end bare; the empty arrow goes at the target end. The
			// false argument is passed through as is.
			this.SetDecorators(null, global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow, false);
		}

		#endregion

		#region Control default routing style

		/// <summary>
		/// The routing style type is not CLS compliant, so this member is excluded from the class's
		/// CLS compliant marking.
		/// </summary>
		[global::System.CLSCompliant(false)]
		/// <summary>
		/// Gets the default routing style for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRSStraight;
			}
		}

		#endregion

		#region InitializeShapeFields

		/// <summary>
		/// Initializes ShapeFields for this shape.
		/// </summary>
        /// <param name="shapeFields">ShapeField collection to be initialized.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}

		#endregion

		#region InitializeDecorators

		/// <summary>
		/// Initializes Decorators for this shape.
		/// </summary>
		/// <param name="shapeFields">ShapeField collection that may be used when initializing Decorators.</param>
		/// <param name="decorators">Decorator collection to be initialized.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField1;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator1;

			// The name "SourceLabel" is the key that FindExtendLinkDecorator matches on.
			textField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceLabel");
            // The default label text is read from the domain model resources under
            // ExtendLinkSourceLabelDefaultText.
            textField1.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("ExtendLinkSourceLabelDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			// A minimum size of one line by one character keeps the label selectable even when its
			// text is empty.
			textField1.AnchoringBehavior.MinimumHeightInLines = 1;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField1.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Placed under the source end of the line with no offset; it is the only text on an
			// extend link.
			decorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField1, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator1);

		}
		#endregion

	}

}
#pragma warning restore 1591
