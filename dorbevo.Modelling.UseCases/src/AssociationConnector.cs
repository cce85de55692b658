#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// AssociationConnector domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("18198fbe-a78a-4c02-a6f7-2f264d6c688d")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.AssociationConnector.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.AssociationConnector.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class AssociationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// AssociationConnector domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x18198fbe, 0xa78a, 0x4c02, 0xa6, 0xf7, 0x2f, 0x26, 0x4d, 0x6c, 0x68, 0x8d);

		/// <summary>
		/// Default constructor.
		/// </summary>
        /// <param name="store">Store where the element is to be created.</param>
        /// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor for partitioning.
		/// </summary>
        /// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their values to be set after the element is created.</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Control routing style

		/// <summary>
		/// The style set is static, so it is built once per class and shared by every
		/// AssociationConnector on every diagram; a change made to it affects all instances.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Gets the StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The null check is the only guard, so two threads reaching this together could
				// each build a style set and the last one assigned wins.
				if (AssociationConnector.classStyleSet == null)
				{
					// CreateClassStyleSet calls InitializeResources, so the dark blue pens and
					// brush below are applied here, once, on first access.
					AssociationConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return AssociationConnector.classStyleSet;
			}
		}

		#endregion

		#region Control shape fields

		/// <summary>
		/// Shared by all instances of this class; the list is created on the first read of
		/// ShapeFields and reused afterwards.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Gets the list of ShapeFields for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (AssociationConnector.shapeFields == null)
				{
					// base.CreateShapeFields() should add shapefields 
					AssociationConnector.shapeFields = base.CreateShapeFields();
				}
				return AssociationConnector.shapeFields;
			}
		}

		#endregion

        #region Control decorators

        /// <summary>
        /// Shared by all AssociationConnector instances, so the TargetLabel and SourceLabel
        /// decorators are built once and every connector draws the same decorator definitions.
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
        /// in the event handler for AssociationConnector.DecoratorsInitialized event.
        /// </remarks>
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                if (AssociationConnector.decorators == null)
                {
                    // base.CreateDecorators() should add decorators
                    AssociationConnector.decorators = base.CreateDecorators();
                    // The delegate is copied to a local first so that a handler removed on another
                    // thread between the check and the call cannot leave a null to invoke.
                    global::System.EventHandler handler = AssociationConnector.DecoratorsInitialized;
                    if (handler != null)
                    {
                        // Fires only on the first read, after the list is built, so a handler
                        // attached later never sees it and must be attached before any connector
                        // is shown.
                        handler(this, global::System.EventArgs.Empty);
                    }
                }
                return AssociationConnector.decorators;
            }
        }

        /// <summary>
        /// Finds the decorator with the specified name created in the AssociationConnector.InitializeDecorators method.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to find.</param>
        /// <returns>The decorator with the specified name or null if it cannot be found.</returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindAssociationConnectorDecorator(global::System.String decoratorName)
        {
            // Before any connector has read Decorators the list does not exist yet, so this
            // returns null rather than building it.
            if (AssociationConnector.decorators == null)
            {
                return null;
            }
            // Looks up by the names given to the TextFields, such as "TargetLabel" or
            // "SourceLabel".
            return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(AssociationConnector.decorators, decoratorName);
        }

        #endregion

        #region Control OnInitialize

        /// <summary>
        /// Initializes a newly created instance of this shape.
        /// </summary>
        public override void OnInitialize()
        {
            // The base is initialized first so that the shape is set up before decorators are
            // bound to it as host.
            base.OnInitialize();

            // Some decorators need host element to be set.
            foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
            {
                // Only decorators that ask for a host are bound; the decorator list itself is
                // shared, but the host binding is done for each new shape.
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

			// Pens used when drawing the line decorator.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// The same pen settings are used for both the line and its end decorator, so both draw
			// dark blue.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);

			// Brushes used when drawing the line decorator.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			// The brush fills the end decorator in the same dark blue as the line.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}

		#endregion

		#region Control default routing style

		/// <summary>
		/// The routing style type from the diagram library is not CLS compliant, so this member is
		/// marked as such while the class as a whole is marked compliant.
		/// </summary>
		[global::System.CLSCompliant(false)]
		/// <summary>
		/// Gets the default routing style for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Connectors are drawn as straight lines between the two shapes rather than routed
				// around obstacles.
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
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField2;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator2;

			// The name "TargetLabel" is the key that FindAssociationConnectorDecorator matches on.
			textField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TargetLabel");
            // The default text comes from the domain model resources, so it follows the UI culture
            // of that resource manager.
            textField1.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("AssociationConnectorTargetLabelDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			// A minimum of one line and one character keeps the label a visible, clickable area
			// even when its text is empty.
			textField1.AnchoringBehavior.MinimumHeightInLines = 1;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The label is hidden from accessibility tools by default.
			textField1.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Placed under the target end of the line, with no extra offset.
			decorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField1, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator1);
			textField2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceLabel");
            textField2.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("AssociationConnectorSourceLabelDefaultText");
			textField2.DefaultFocusable = true;
			textField2.DefaultAutoSize = true;
			textField2.AnchoringBehavior.MinimumHeightInLines = 1;
			textField2.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField2.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Placed under the source end, so the two labels sit at opposite ends of the
			// association.
			decorator2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField2, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator2);

		}
		#endregion
	}

}
#pragma warning restore 1591
