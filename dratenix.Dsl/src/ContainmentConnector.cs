namespace dratenix.Dsl
{
	#region ContainmentConnector

	/// <summary>
	/// ContainmentConnectorShape
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fe836b0e-946c-4de7-9e1a-532d192c5cd9")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.ContainmentConnector.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.ContainmentConnector.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class ContainmentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor
		/// <summary>
		/// ContainmentConnector domain class id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xfe836b0e, 0x946c, 0x4de7, 0x9e, 0x1a, 0x53, 0x2d, 0x19, 0x2c, 0x5c, 0xd9);


		/// <summary>
		/// ContainmentConnector constructor
		/// </summary>
		/// <param name="store">Store in which a new instance of ContainmentConnector is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values that should be assigned to newly created instance.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public ContainmentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ContainmentConnector constructor
		/// </summary>
		/// <param name="partition">Partition in which a new instance of ContainmentConnector is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values that should be assigned to newly created instance.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public ContainmentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Default ClassStyleSet handling
		/// <summary>
		/// One style set is shared by every ContainmentConnector, so a change to it shows on every
		/// containment line.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Returns the style set associated with the shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// Built on first read without a lock; two threads may both build one and the last
			// write is kept.
			get
			{
				// Create the style set once and reuse it
				if (ContainmentConnector.classStyleSet == null)
				{
					ContainmentConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return ContainmentConnector.classStyleSet;
			}
		}
		#endregion

		#region Shape fields handling
		/// <summary>
		/// The shape field list is built once per class and shared by every instance.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// List of shape fields for the class
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// The first read builds the list; later reads return the same object.
			get
			{
				// Return the collection associated with this class
				return ContainmentConnector.shapeFields ??
					(ContainmentConnector.shapeFields = this.CreateShapeFields());
			}
		}
		#endregion

		#region Default Decorators handling
		/// <summary>
		/// One decorator list per class; it holds the four text labels added in
		/// InitializeDecorators.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// A callback event that indicates that decorators are initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// List of decorators for the class
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The static is taken once into a local, so the null check and the return use the
				// same reference.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> list = ContainmentConnector.decorators;
				if (list == null)
				{
					// CreateDecorators runs InitializeDecorators below, which adds the
					// multiplicity and role-name labels. The list is stored before the event so a
					// handler reading Decorators does not rebuild it.
					list = ContainmentConnector.decorators = this.CreateDecorators();
					// Call decorators initialized event, if any.
					if (ContainmentConnector.DecoratorsInitialized != null)
					{
						// Raised only at the first build; handlers added later are not called for
						// an existing list.
						ContainmentConnector.DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}

				}
				return list;
			}
		}

		/// <summary>
		/// Search for the shape field with a given name in the <see cref="Decorators"/> collection.
		/// Returns null if not found. 
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to find.</param>
		/// <returns>Decorator with the given name or null if not found.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindContainmentConnectorDecorator(string decoratorName)
		{
			// Only reads the static list; before the first Decorators read it returns null for any
			// name.
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> list = ContainmentConnector.decorators;
			if (list == null)
			{
				return null;
			}

			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(list, decoratorName);
		}

		#endregion

		#region Methods
		/// <summary>
		/// InitializeShape method
		/// </summary>
		public override void OnInitialize()
		{
			// The base initialization comes first so the shape exists before its decorators are
			// bound to it.
			base.OnInitialize();

			// Reading Decorators here builds the shared list if no shape has read it yet, so the
			// labels exist before they are bound.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that need a host shape are bound; the rest are drawn without
				// one.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		#region Reconfigured appearance support
		/// <summary>
		/// Initializing copied resources with customizable settings defined in designer
		/// </summary>
		/// <param name="classStyleSet">A StyleSet object that will be updated with
		/// resources defined in designer.</param>
		/// <remarks>The method will initialize its own <see cref="ClassStyleSet"/>
		/// property with the values from <paramref name="classStyleSet"/> parameter.
		/// This method does not use resources loaded in the class static constructor,
		/// it is used to configuration of shapes that were reloaded. 
		/// This method should not be called explicitly by user code. </remarks>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// A single PenSettings is reused for the decorator pen and the line pen, so both draw
			// dark blue.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// this resources are reloaded only because color is different than
			// the default one.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			// The override follows the base call so the base defaults do not replace the dark
			// blue.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
			// The brush fills the diamond, so it uses the same dark blue as the pens.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// this resources are reloaded only because color is different than
			// the default one.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}

		/// <summary>
		/// Initializing instance-specific resources copied from class style set.
		/// </summary>
		/// <remarks>Custom source and target decorators should be applied here,
		/// not in InitializeResources.
		/// This method does not use resources loaded in the class static constructor,
		/// it is used to configuration of shapes that were reloaded. 
		/// This method should not be called explicitly by user code.</remarks>
		protected override void InitializeInstanceResources()
		{
			// The base call comes first so the filled diamond set next replaces any base
			// decorator. Null for the target end leaves that end without a shape, so the diamond
			// is drawn at the source end only.
			base.InitializeInstanceResources();
			// Requesting non-default link shape decorater
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorFilledDiamond, null, false);
		}
		#endregion

		#region Reconfigured shape support
		/// <summary>
		/// Initializing fields with customizable settings defined in designer
		/// </summary>
		/// <remarks>The method will initialize the <see cref="ShapeFields"/>
		/// property with the values from the <paramref name="shapeFields"/> parameter.
		/// This method should not be called explicitly by user code. </remarks>
		/// <param name="shapeFields">An initial list of shape field instances (from parent class) that will be extended to include fields for display.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Containment adds no shape fields of its own; the label fields are added only in
			// InitializeDecorators.
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// Initializing decorators with customizable settings defined in designer
		/// </summary>
		/// <remarks>The method will initialize the <see cref="Decorators"/>
		/// property with the values from the <paramref name="decorators"/> parameter.
		/// This method should not be called explicitly by user code. </remarks>
		/// <param name="shapeFields">A list of shape fields as defined in the <see cref="Decorators"/>
		/// property. Can be used to parameterize the configuration of a connector decorator.</param>
		/// <param name="decorators">An initial list of decorators (from parent class) that will be extended to include the decorators for display.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// The base decorators are kept, and the four labels are appended after them in the
			// order source multiplicity, source role, target multiplicity, target role.
			base.InitializeDecorators(shapeFields, decorators);
			// The field name is the key that FindContainmentConnectorDecorator matches, so
			// renaming it breaks any lookup by this name.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField field0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceMultiplicity");
			// Empty default text means the label shows nothing until a value is bound to it.
			field0.DefaultText = string.Empty;
			field0.DefaultFocusable = true;
			field0.DefaultAutoSize = true;
			// The minimum size of one line and one character keeps an empty label from collapsing
			// to zero size, so it can still be focused and edited.
			field0.AnchoringBehavior.MinimumHeightInLines = 1;
			field0.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The label is hidden from accessibility tools; it is still drawn and can still take
			// focus.
			field0.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Multiplicity sits below the line at the source end and the role name above it, so
			// the two source labels do not overlap.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator link0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(field0, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(link0);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField field1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceRoleName");
			field1.DefaultText = string.Empty;
			field1.DefaultFocusable = true;
			field1.DefaultAutoSize = true;
			field1.AnchoringBehavior.MinimumHeightInLines = 1;
			field1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			field1.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator link1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(field1, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(link1);
			// The target labels copy the source ones, placed at the target end, with multiplicity
			// below and role name above.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField field2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TargetMultiplicity");
			field2.DefaultText = string.Empty;
			field2.DefaultFocusable = true;
			field2.DefaultAutoSize = true;
			field2.AnchoringBehavior.MinimumHeightInLines = 1;
			field2.AnchoringBehavior.MinimumWidthInCharacters = 1;
			field2.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator link2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(field2, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(link2);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField field3 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TargetRoleName");
			field3.DefaultText = string.Empty;
			field3.DefaultFocusable = true;
			field3.DefaultAutoSize = true;
			field3.AnchoringBehavior.MinimumHeightInLines = 1;
			field3.AnchoringBehavior.MinimumWidthInCharacters = 1;
			field3.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator link3 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(field3, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(link3);
		}
		#endregion

	}
	#endregion //ContainmentConnector
}
