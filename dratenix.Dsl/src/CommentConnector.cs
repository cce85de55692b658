namespace dratenix.Dsl
{
	#region CommentConnector

	/// <summary>
	/// CommentConnectorShape
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c7051f08-3285-418c-8015-0e81f50c5d74")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.CommentConnector.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.CommentConnector.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor
		/// <summary>
		/// CommentConnector domain class id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xc7051f08, 0x3285, 0x418c, 0x80, 0x15, 0x0e, 0x81, 0xf5, 0x0c, 0x5d, 0x74);


		/// <summary>
		/// CommentConnector constructor
		/// </summary>
		/// <param name="store">Store in which a new instance of CommentConnector is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values that should be assigned to newly created instance.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// CommentConnector constructor
		/// </summary>
		/// <param name="partition">Partition in which a new instance of CommentConnector is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values that should be assigned to newly created instance.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Default ClassStyleSet handling
		/// <summary>
		/// One style set is shared by every CommentConnector, so a change to it shows on all
		/// comment lines.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Returns the style set associated with the shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// Built on first read; two threads arriving together may both build one, and the last
			// assignment is kept.
			get
			{
				// Create the style set once and reuse it
				if (CommentConnector.classStyleSet == null)
				{
					CommentConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return CommentConnector.classStyleSet;
			}
		}
		#endregion

		#region Shape fields handling
		/// <summary>
		/// The field list is built once and shared by every CommentConnector instance.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// List of shape fields for the class
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// The list is created on first read and the same object is returned every time after.
			get
			{
				// Return the collection associated with this class
				return CommentConnector.shapeFields ??
					(CommentConnector.shapeFields = this.CreateShapeFields());
			}
		}
		#endregion

		#region Default Decorators handling
		/// <summary>
		/// One decorator list is kept per class, so a change to it affects every comment line.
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
				// Reading the static into a local once keeps the null test and the returned value
				// consistent.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> list = CommentConnector.decorators;
				if (list == null)
				{
					// The list is assigned before the event fires, so a handler reading Decorators
					// sees it and no second build starts.
					list = CommentConnector.decorators = this.CreateDecorators();
					// Call decorators initialized event, if any.
					if (CommentConnector.DecoratorsInitialized != null)
					{
						// Raised once, at the first build; a handler added after that never runs.
						CommentConnector.DecoratorsInitialized(this, global::System.EventArgs.Empty);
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
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// Never builds the list, so it returns null until Decorators has been read at least
			// once.
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> list = CommentConnector.decorators;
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
			// The same PenSettings object is changed between the two overrides: the decorator pen
			// is set while the dash style is still solid.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// this resources are reloaded only because color is different than
			// the default one.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			// Registered before DashStyle is set, so the decorator outline is drawn solid brown.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);
			// this resources are reloaded only because DashStyle is different than
			// the default one.
			penSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			// Only the line pen receives the dotted style; both pens share the brown color.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// this resources are reloaded only because color is different than
			// the default one.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			// The decorator brush uses the same brown as the pens, so filled decorator parts match
			// the line.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}

		/// <summary>
		/// This changes the default routing style that applies to
		/// new shape instances. Once a shape instance is created, you can
		/// resize and edit it without any impacts from this override.
		/// </summary>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			// Only new comment connectors get straight routing; a shape already created keeps the
			// routing it has.
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight;
			}
		}


		#endregion

	}
	#endregion //CommentConnector
}
