#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainClass CommentConnector.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c69efdda-1133-4f12-a06d-9532b494e9e0")]
    [global::System.CLSCompliant(true)]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.CommentConnector.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.CommentConnector.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentConnector domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xc69efdda, 0x1133, 0x4f12, 0xa0, 0x6d, 0x95, 0x32, 0xb4, 0x94, 0xe9, 0xe0);

		/// <summary>
		/// CommentConnector Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// CommentConnector Constructor.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region StyleSets

		/// <summary>
		/// Shared by every CommentConnector instance; built once on first access and reused, so
		/// style overrides apply to the whole class rather than to one shape.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Get the StyleSet for this shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Lazy creation: CreateClassStyleSet calls InitializeResources, so the gray and
				// dotted overrides below are applied exactly once per class.
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the collection of ShapeField objects defined by this ShapeElement subclass.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// The field list is static, so all CommentConnector shapes share one list; it is
				// built on first request.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion
		#region DecoratorsInitialized event

		/// <summary>
		/// Occurs when all decorators are constructed during initial diagram display.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		#endregion
		#region Decorators

		/// <summary>
		/// Gets the collection of Decorator objects defined by this ShapeElement subclass.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Decorators are built once per class; the DecoratorsInitialized event fires only
				// on that first build, passing the shape that triggered it.
				if (decorators == null)
				{
					decorators = CreateDecorators();
					// Handlers bind decorator text to model properties; with no subscriber the
					// decorators exist but stay unbound.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Return the Decorator with the specified name.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// Copied to a local so the null test and the lookup see the same list; returns null
			// before any CommentConnector has built its decorators.
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> localDecorators = decorators;
			return (localDecorators == null) ? null : global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(localDecorators, decoratorName);
		}
		#endregion
		#region Private static members

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		#endregion

		#region Initialize method
		/// <summary>
		/// InitializeResources method.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base styles are set first so the overrides below replace them rather than being
			// overwritten.
			base.InitializeResources(classStyleSet);

			// Change the Line pen to be dotted and gray
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings connectLinesPenSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// The same PenSettings object is reused: the decorator pen gets gray only, then the
			// dash style is added before the line pen is overridden, so only the line itself is
			// dotted.
			connectLinesPenSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, connectLinesPenSettings);

			// Set after the decorator pen override so the connector's end decorator stays solid
			// while the line becomes dotted.
			connectLinesPenSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, connectLinesPenSettings);

			// Change the Connector Decorator brush to be gray
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}
		#endregion

				/// <summary>
		/// DefaultRoutingStyle.
		/// </summary>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Comment links are drawn as a single straight segment rather than routed around
				// shapes.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight;
			}
		}


	}
}
#pragma warning restore 1591
