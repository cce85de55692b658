#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// IncludeLink domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("90e88b08-83dd-4ab4-8d10-3dd6bd278c2a")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.IncludeLink.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.IncludeLink.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class IncludeLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// IncludeLink domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x90e88b08, 0x83dd, 0x4ab4, 0x8d, 0x10, 0x3d, 0xd6, 0xbd, 0x27, 0x8c, 0x2a);

		/// <summary>
		/// Default constructor.
		/// </summary>
        /// <param name="store">Store where the element is to be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public IncludeLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor for partitioning.
		/// </summary>
        /// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public IncludeLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Control routing style

		/// <summary>
		/// Static, so all IncludeLink shapes share one style set, built on first access.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Gets the StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Only a null check guards this, so concurrent first access may build two style
				// sets and keep the last.
				if (IncludeLink.classStyleSet == null)
				{
					// CreateClassStyleSet calls InitializeResources, which makes the line dashed.
					IncludeLink.classStyleSet = this.CreateClassStyleSet();
				}
				return IncludeLink.classStyleSet;
			}
		}

		#endregion

		#region Control shape fields

		/// <summary>
		/// Shared by all IncludeLink instances and created on the first read.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Gets the list of ShapeFields for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (IncludeLink.shapeFields == null)
				{
					// base.CreateShapeFields() should add shapefields 
					IncludeLink.shapeFields = base.CreateShapeFields();
				}
				return IncludeLink.shapeFields;
			}
		}

		#endregion

        #region Control decorators

        /// <summary>
        /// Shared by all IncludeLink instances; the single SourceLabel decorator is built once for
        /// the class.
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
        /// in the event handler for IncludeLink.DecoratorsInitialized event.
        /// </remarks>
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                if (IncludeLink.decorators == null)
                {
                    // base.CreateDecorators() should add decorators
                    IncludeLink.decorators = base.CreateDecorators();
                    // The delegate is copied locally so that unsubscribing on another thread
                    // cannot produce a null invocation.
                    global::System.EventHandler handler = IncludeLink.DecoratorsInitialized;
                    if (handler != null)
                    {
                        // Raised only on the first read, so subscribers must attach before any
                        // include link is shown.
                        handler(this, global::System.EventArgs.Empty);
                    }
                }
                return IncludeLink.decorators;
            }
        }

        /// <summary>
        /// Finds the decorator with the specified name created in the IncludeLink.InitializeDecorators method.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to find.</param>
        /// <returns>The decorator with the specified name or null if it cannot be found.</returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindIncludeLinkDecorator(global::System.String decoratorName)
        {
            // Null until Decorators has been read once; this lookup never triggers the build.
            if (IncludeLink.decorators == null)
            {
                return null;
            }
            return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(IncludeLink.decorators, decoratorName);
        }

        #endregion

        #region Control OnInitialize

        /// <summary>
        /// Initializes a newly created instance of this shape.
        /// </summary>
        public override void OnInitialize()
        {
            // The base is initialized before host-requiring decorators are bound to this shape.
            base.OnInitialize();

            // Some decorators need host element to be set.
            foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
            {
                // The decorator list is shared, but the host binding is done for each new shape.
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
			// Only the dash style is changed, so include links look like extend links apart from
			// their label text.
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
			// No decorator at the source end; an empty arrow at the target end.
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

			// "SourceLabel" is the name that FindIncludeLinkDecorator matches on.
			textField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceLabel");
            // The default text comes from the domain model resources under
            // IncludeLinkSourceLabelDefaultText.
            textField1.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("IncludeLinkSourceLabelDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			// One line and one character as a minimum keep an empty label selectable.
			textField1.AnchoringBehavior.MinimumHeightInLines = 1;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField1.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Placed under the source end with no offset.
			decorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField1, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator1);

		}
		#endregion
	}

}
#pragma warning restore 1591
