namespace dratenix.Dsl
{
	#region GeneralizationConnector

	/// <summary>
	/// GeneralizationConnectorShape
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("35bd02a5-0de7-4c5d-9709-8b8ab65055c4")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.GeneralizationConnector.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.GeneralizationConnector.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class GeneralizationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor
		/// <summary>
		/// GeneralizationConnector domain class id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x35bd02a5, 0x0de7, 0x4c5d, 0x97, 0x09, 0x8b, 0x8a, 0xb6, 0x50, 0x55, 0xc4);


		/// <summary>
		/// GeneralizationConnector constructor
		/// </summary>
		/// <param name="store">Store in which a new instance of GeneralizationConnector is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values that should be assigned to newly created instance.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public GeneralizationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// GeneralizationConnector constructor
		/// </summary>
		/// <param name="partition">Partition in which a new instance of GeneralizationConnector is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values that should be assigned to newly created instance.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public GeneralizationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Default ClassStyleSet handling
		/// <summary>
		/// One style set is shared by every GeneralizationConnector instance, so a change made to
		/// it shows on all of them.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Returns the style set associated with the shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// The null check is not locked, so two threads reaching it at once may each build a
			// style set; the last one written is kept.
			get
			{
				// Create the style set once and reuse it
				if (GeneralizationConnector.classStyleSet == null)
				{
					// CreateClassStyleSet runs the InitializeResources override below, so the gray
					// pens and brush are set before the shared set is first handed out.
					GeneralizationConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return GeneralizationConnector.classStyleSet;
			}
		}
		#endregion

		#region Shape fields handling
		/// <summary>
		/// The field list is built once per class and shared by all instances, not built per shape.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// List of shape fields for the class
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// The ?? assignment builds the list on first read only; after that every caller gets
			// the same list object.
			get
			{
				// Return the collection associated with this class
				return GeneralizationConnector.shapeFields ??
					(GeneralizationConnector.shapeFields = this.CreateShapeFields());
			}
		}
		#endregion

		#region Default Decorators handling
		/// <summary>
		/// Decorators are held per class, so editing this list changes every
		/// GeneralizationConnector at once.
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
				// The static is copied into a local first, so the value returned is the same one
				// that was tested for null.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> list = GeneralizationConnector.decorators;
				if (list == null)
				{
					// The list is stored before the event is raised, so a handler that reads
					// Decorators gets this list and does not start a second build.
					list = GeneralizationConnector.decorators = this.CreateDecorators();
					// Call decorators initialized event, if any.
					if (GeneralizationConnector.DecoratorsInitialized != null)
					{
						// The event is raised only on the first build; handlers added later are
						// never called for a list that already exists.
						GeneralizationConnector.DecoratorsInitialized(this, global::System.EventArgs.Empty);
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
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindGeneralizationConnectorDecorator(string decoratorName)
		{
			// The list is only read here, never built, so a lookup made before any Decorators read
			// returns null even for a valid name.
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> list = GeneralizationConnector.decorators;
			if (list == null)
			{
				return null;
			}

			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(list, decoratorName);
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
			// One PenSettings object is passed to both pen overrides, so the decorator outline and
			// the line itself use the same gray.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// this resources are reloaded only because color is different than
			// the default one.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// The pen override has to follow base.InitializeResources, or the base defaults would
			// overwrite the gray.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// this resources are reloaded only because color is different than
			// the default one.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// The brush fills the arrow head, so it is set to the same gray as the pens.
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
			// The base call comes first so that the hollow arrow set next replaces any decorator
			// the base assigns. Null for the target end leaves that end plain, so the arrow shows
			// at the source end only.
			base.InitializeInstanceResources();
			// Requesting non-default link shape decorater
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow, null, false);
		}
		#endregion

	}
	#endregion //GeneralizationConnector
}
