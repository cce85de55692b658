#pragma warning disable 1591
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainRelationship StateContainsFlowElements.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute()]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("4a969ad6-ccf8-4a8a-828c-95b14f4658a5")]
	public class StateContainsFlowElements : Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// DomainRelationship StateContainsFlowElements.
		/// </summary>
		/// <param name="source">State instance that will play the role of the source in the relationship.</param>
		/// <param name="target">FlowElement instance that will play the target in the relationship.</param>
		public StateContainsFlowElements(global::dorbevo.Modelling.StateDiagrams.State source, global::dorbevo.Modelling.StateDiagrams.FlowElement target) : 
				base(((source) != null) ? source.Partition : null, new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
					new Microsoft.VisualStudio.Modeling.RoleAssignment(StateContainsFlowElements.StateDomainRoleId, source),
					new Microsoft.VisualStudio.Modeling.RoleAssignment(StateContainsFlowElements.FlowElementDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// DomainRelationship StateContainsFlowElements.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public StateContainsFlowElements(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				this(((store) != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// DomainRelationship StateContainsFlowElements.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the element has been created.</param>
		public StateContainsFlowElements(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this(((store) != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// DomainRelationship StateContainsFlowElements.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public StateContainsFlowElements(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// DomainRelationship StateContainsFlowElements.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the element has been created.</param>
		public StateContainsFlowElements(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// The DomainClass Id for the metaclass of this relationship.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x4A969AD6, 0xCCF8, 0x4A8A, 0x82, 0x8C, 0x95, 0xB1, 0x4F, 0x46, 0x58, 0xA5);
		
		/// <summary>
		/// DomainRole StateDomainRoleId.
		/// </summary>
		public static readonly global::System.Guid StateDomainRoleId = new global::System.Guid(0xD879C02D, 0x9C72, 0x49EA, 0x99, 0xD2, 0xE4, 0x39, 0xC6, 0x0D, 0x0D, 0xED);
		
		/// <summary>
		/// DomainRole FlowElementDomainRoleId.
		/// </summary>
		public static readonly global::System.Guid FlowElementDomainRoleId = new global::System.Guid(0x508CF414, 0xDB11, 0x4DB9, 0xB3, 0x6F, 0x0D, 0xA5, 0x2F, 0x6E, 0x15, 0xB2);
		
		/// <summary>
		/// DomainRole State
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Children", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/State.PropertyDisplayName", Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/State.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/State.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d879c02d-9c72-49ea-99d2-e439c60d0ded")]
		public virtual global::dorbevo.Modelling.StateDiagrams.State State
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Returns the role player for the State role, cast to State. It is null while the
				// role is unassigned.
				return ((global::dorbevo.Modelling.StateDiagrams.State)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.StateDomainRoleId)));
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning reconnects this link to a different State.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.StateDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the first State in the StateContainsFlowElements link for the given FlowElement element.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.StateDiagrams.State GetParent(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
		{
			// Returns null when the element has no parent. The Parent role allows zero or one, so
			// there is never more than one link to choose from.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.State;
		}
		
		/// <summary>
		/// Sets the State for the StateContainsFlowElements link for the given FlowElement element to the given State newState.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static void SetParent(global::dorbevo.Modelling.StateDiagrams.FlowElement element, global::dorbevo.Modelling.StateDiagrams.State newState)
		{
			// Passing null as newState detaches the element from its current parent.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.FlowElementDomainRoleId, newState);
		}
		
		/// <summary>
		/// DomainRole FlowElement
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Parent", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/FlowElement.PropertyDisplayName", Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/FlowElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/FlowElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.ReadOnlyAttribute(true)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("508cf414-db11-4db9-b36f-0da52f6e15b2")]
		public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement FlowElement
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Returns the role player for the FlowElement role. The FlowElement role is
				// read-only in the property grid, but this setter is still public in code.
				return ((global::dorbevo.Modelling.StateDiagrams.FlowElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.FlowElementDomainRoleId)));
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.FlowElementDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the collection of FlowElement in the StateContainsFlowElements link for the given State element.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetChildren(global::dorbevo.Modelling.StateDiagrams.State element)
		{
			// The collection is a live view over the links. Adding to it or removing from it
			// creates or deletes StateContainsFlowElements links.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, StateDomainRoleId);
		}
		
		/// <summary>
		/// Gets the collection of StateContainsFlowElements relationships that has State as the source.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements> GetLinksToChildren(global::dorbevo.Modelling.StateDiagrams.State stateInstance)
		{
			// Returns a snapshot of the links at the time of the call. Links added later do not
			// appear in it.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements>(stateInstance, StateDomainRoleId);
		}
		
		/// <summary>
		/// Gets the StateContainsFlowElements instance that has FlowElement as the FlowElement.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements GetLinkToParent(global::dorbevo.Modelling.StateDiagrams.FlowElement flowElementInstance)
		{
			System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements>(flowElementInstance, FlowElementDomainRoleId);
			// With zero-or-one multiplicity on the FlowElement side there is at most one link. An
			// empty result means no parent.
			if ((links.Count == 0))
			{
				return null;
			}
			return links[0];
		}
		
		/// <summary>
		/// Returns all StateContainsFlowElements instances that are links between the given State and FlowElement instances.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements> GetLinks(global::dorbevo.Modelling.StateDiagrams.State source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements> allLinks = new System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements>();
			// All links of the source are scanned, so the cost grows with the number of children.
			// The target must not be null when the source has any children, because target.Equals
			// is then called on it.
			System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements> sourceLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements>(source, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.StateDomainRoleId);
			foreach (global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements link in sourceLinks)
			{
				// This comparison uses FlowElement's Equals. A link whose FlowElement role is
				// unset simply does not match.
				if (target.Equals(link.FlowElement))
				{
					allLinks.Add(link);
				}
			}
			// The list is read-only for callers and empty when nothing matches.
			return allLinks.AsReadOnly();
		}
		
		/// <summary>
		/// Returns the StateContainsFlowElements instance that is a link between the given State and FlowElement instances.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements GetLink(global::dorbevo.Modelling.StateDiagrams.State source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// The target must not be null while the source has links, for the same reason as in
			// GetLinks.
			System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements>(source, global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.StateDomainRoleId);
			foreach (global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements link in links)
			{
				if (target.Equals(link.FlowElement))
				{
					// Returns the first matching link only, and any further matches are ignored.
					// Null means the two elements are not linked.
					return link;
				}
			}
			return null;
		}
	}
	
	#region AbstractGeometryShape
	#region AbstractGeometryShape shape class
	/// <summary>
	/// Shape for the DomainClass AbstractGeometryShape.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.AbstractGeometryShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.AbstractGeometryShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d47cbb9b-63f6-4792-8ce2-ee7878d34572")]
	public abstract class AbstractGeometryShape : Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Constructor
		/// <summary>
		/// AbstractGeometryShape domain class shape constructor.
		/// </summary>
		/// <param name="partition">Partition this element should be placed.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the element has been created.</param>
		protected AbstractGeometryShape(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		
		#region ShapeModel
		/// <summary>
		/// The DomainClass Id for the metaclass of this shape.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xD47CBB9B, 0x63F6, 0x4792, 0x8C, 0xE2, 0xEE, 0x78, 0x78, 0xD3, 0x45, 0x72);
		
		#region Default size
		/// <summary>
		/// Gets the default shape size.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Default size in diagram units for shapes derived from this class, unless a
				// subclass overrides it.
				return new Microsoft.VisualStudio.Modeling.Diagrams.SizeD(((double)(1.5)), ((double)(1)));
			}
		}
		#endregion
		#region Style
		/// <summary>
		/// Affects how the shape indicates a mouse is ready to drag over the shape.
		/// </summary>
		/// <param name="currentCursor">Current cursor.</param>
		/// <param name="diagramClientView">DiagramClientView.</param>
		/// <param name="mousePosition">Mouse position.</param>
		/// <returns>Specified cursor, possibly changed.</returns>
		public override System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, Microsoft.VisualStudio.Modeling.Diagrams.DiagramClientView diagramClientView, Microsoft.VisualStudio.Modeling.Diagrams.PointD mousePosition)
		{
			// The same cursor is returned for any position, and currentCursor is ignored.
			return System.Windows.Forms.Cursors.NoMove2D;
		}
		
		/// <summary>
		/// Whether the shape has a background gradient style.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Gradient mode used for the background gradient style.
		/// </summary>
		public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// Only takes effect while HasBackgroundGradient is true. StateShape turns that
				// off.
				return System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
		#endregion
		#region Behavior
		/// <summary>
		/// Called when a DiagramClientView associated with the Diagram is no longer dragging on this shape.
		/// </summary>
		/// <param name="e">DiagramPointEventArgs</param>
		public override void OnDragLeave(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs e)
		{
			// The test is for equality, so it holds only when Ctrl is the sole modifier held. With
			// Ctrl+Shift or Ctrl+Alt the base drag-leave handling runs instead.
			if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control))
			{
				// The drag is handed to a new CtrlDragMouseAction on the view. The early return
				// skips base.OnDragLeave for that case. The "as" cast yields null when this
				// shape's model element is not a FlowElement, and the action then receives null.
				e.DiagramClientView.ActiveMouseAction = new global::dorbevo.Modelling.StateDiagrams.CtrlDragMouseAction(this.ModelElement as global::dorbevo.Modelling.StateDiagrams.FlowElement);
				return;
			}
			base.OnDragLeave(e);
		}
		
		/// <summary>
		/// Called when a DiagramClientView associated with the Diagram this shape is a member of has completed the drag operation.
		/// </summary>
		/// <param name="e">DiagramDragEventArgs</param>
		public override void OnDragDrop(Microsoft.VisualStudio.Modeling.Diagrams.DiagramDragEventArgs e)
		{
			base.OnDragDrop(e);
		}
		#endregion
		#endregion
	}
	#endregion
	#endregion
	
	#region StateShape
	#region StateShape shape class
	/// <summary>
	/// Shape for the DomainClass State.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c3f8eb91-a13d-4058-bdce-8ca7785481fa")]
	public class StateShape : AbstractGeometryShape
	{
		#region Constructor, domain properties
		/// <summary>
		/// StateShape domain class shape constructor.
		/// </summary>
		/// <param name="partition">Partition this element should be placed in.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the element has been created.</param>
		public StateShape(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		
		/// <summary>
		/// StateShape domain class shape constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the element has been created.</param>
		public StateShape(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this(((store) != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		
		/// <summary>
		/// The DomainClass Id for the metaclass of this shape.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xC3F8EB91, 0xA13D, 0x4058, 0xBD, 0xCE, 0x8C, 0xA7, 0x78, 0x54, 0x81, 0xFA);
		#endregion
		
		#region Diagram rule helpers
		public override Microsoft.VisualStudio.Modeling.Diagrams.BoundsRules BoundsRules
		{
			get
			{
				// A new rule object is returned on every read. The rule must keep no per-shape
				// state between calls.
				return new global::dorbevo.Modelling.StateDiagrams.StateShapeBoundsRule();
			}
		}
		#endregion
		#region ShapeModel
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		
		/// <summary>
		/// DomainClass StateShape StyleSet override.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is built once and shared by all StateShape instances. Per-shape
				// colours such as FillColor go into each shape's own StyleSet, not into this one.
				if ((global::dorbevo.Modelling.StateDiagrams.StateShape.classStyleSet == null))
				{
					global::dorbevo.Modelling.StateDiagrams.StateShape.classStyleSet = this.CreateClassStyleSet();
				}
				return global::dorbevo.Modelling.StateDiagrams.StateShape.classStyleSet;
			}
		}
		
		private static global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// DomainClass StateShape Shape Fields.
		/// </summary>
		public override global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Built lazily, once per type, and shared by all instances. InitializeShapeFields
				// therefore runs a single time.
				return global::dorbevo.Modelling.StateDiagrams.StateShape.shapeFields ?? (global::dorbevo.Modelling.StateDiagrams.StateShape.shapeFields = this.CreateShapeFields());
			}
		}
		#region Callbacks
		private static event global::System.EventHandler decoratorsInitialized;
		
		/// <summary>
		/// Add listeners (within this domain model's partition) to this event if you want the
		/// handler to be invoked after DomainClass StateShape creates its Decorators.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				global::dorbevo.Modelling.StateDiagrams.StateShape.decoratorsInitialized += value;
			}
			remove
			{
				global::dorbevo.Modelling.StateDiagrams.StateShape.decoratorsInitialized -= value;
			}
		}
		#endregion
		private static global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		/// <summary>
		/// DomainClass StateShape Decorators.
		/// </summary>
		public override global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The decorator list is static, so every StateShape shares it. Only the first
				// shape to read this property builds it and raises DecoratorsInitialized. Handlers
				// added after that point never fire for the existing list. The null check and the
				// assignment are not locked together.
				if ((global::dorbevo.Modelling.StateDiagrams.StateShape.decorators == null))
				{
				
					global::dorbevo.Modelling.StateDiagrams.StateShape.decorators = this.CreateDecorators();
					if ((global::dorbevo.Modelling.StateDiagrams.StateShape.decoratorsInitialized != null))
					{
						// Raised with the first shape as sender. Handlers can adjust the shared
						// decorators, and every later shape sees the change.
						global::dorbevo.Modelling.StateDiagrams.StateShape.decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return global::dorbevo.Modelling.StateDiagrams.StateShape.decorators;
			}
		}
		
		/// <summary>
		/// Find the Decorator specified by the name parameter.
		/// </summary>
		/// <param name="decoratorName">Decorator name.</param>
		/// <returns>A Decorator in the Decorators collection with a matching name parameter. Null if the shape field is not found.</returns>
		public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindStateShapeDecorator(string decoratorName)
		{
			// This returns null until some StateShape has read Decorators. A lookup made before
			// any shape is initialized therefore finds nothing, even for a valid name.
			if ((global::dorbevo.Modelling.StateDiagrams.StateShape.decorators == null))
			{
				return null;
			}
			return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(global::dorbevo.Modelling.StateDiagrams.StateShape.decorators, decoratorName);
		}
		
		/// <summary>
		/// Called when the shape is first initialized.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here builds the shared list if this is the first shape.
			global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decos = this.Decorators;
			for (int i = 0; (i < decos.Count); i = (i + 1))
			{
				Microsoft.VisualStudio.Modeling.Diagrams.Decorator currentDeco = decos[i];
				if (currentDeco.RequiresHost)
				{
					// Only host-requiring decorators get a host shape attached. Text decorators
					// need none.
					currentDeco.ConfigureHostShape(this);
				}
			}
		}
		
		#region Default size
		/// <summary>
		/// Gets the default shape size.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// This overrides the 1.5 by 1 default of AbstractGeometryShape. State boxes start
				// wide and short.
				return new Microsoft.VisualStudio.Modeling.Diagrams.SizeD(((double)(1.2)), ((double)(0.35)));
			}
		}
		#endregion
		#region Style
		/// <summary>
		/// Creates color styles used by StateShape shape.
		/// </summary>
		protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings resourceSetting1 = new Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			resourceSetting1.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.WhiteSmoke);
			classStyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, resourceSetting1);
			Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSetting1 = new Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSetting1.Style = global::System.Drawing.FontStyle.Bold;
			fontSetting1.Size = ((float)(0.111111112));
			// This registers the font under the id "ShapeTextBold8". The Name field refers to that
			// id, so the two strings must match.
			classStyleSet.AddFont(new Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextBold8"), Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSetting1);
		}
		
		/// <summary>
		/// Gets the fill color used by the "FillColor" property on StateShape.
		/// </summary>
		private System.Drawing.Color GetFillColorValue()
		{
			// When no per-shape override carries a colour, the fallback is WhiteSmoke. It must
			// stay equal to the brush set in InitializeResources, or the displayed and reported
			// fill colours will differ.
			Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings locStyle = this.StyleSet.GetOverriddenBrushSettings(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground);
			if (((locStyle != null) 
					&& locStyle.IsOverridden(Microsoft.VisualStudio.Modeling.Diagrams.BrushSettingsFlags.Color)))
			{
				return locStyle.Color;
			}
			else
			{
				return System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.WhiteSmoke);
			}
		}
		
		/// <summary>
		/// Sets the fill color used by the "FillColor" property on StateShape.
		/// </summary>
		private void SetFillColorValue(System.Drawing.Color newValue)
		{
			// The override is per shape. When none exists yet, a fresh BrushSettings is created so
			// that only the colour is overridden.
			Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings locStyle = this.StyleSet.GetOverriddenBrushSettings(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground);
			if ((locStyle == null))
			{
				locStyle = new Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			}
			locStyle.Color = newValue;
			this.StyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, locStyle);
			// Forces a repaint, since changing the brush alone does not redraw the shape.
			this.Invalidate();
		}
		
		/// <summary>
		/// Whether the shape has a background gradient style.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				// This overrides the base class, which turns the gradient on, so state boxes are
				// filled flat.
				return false;
			}
		}
		
		/// <summary>
		/// Path that specifies the ShapeGeometry for this Shape type.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				// Every StateShape is drawn with the library's rounded rectangle geometry.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion
		#region Shape fixup
		/// <summary>
		/// Called once for each Shape associated with an Element when the Shape Element is loaded,
		/// or when a Shape is added to an Element already loaded into a Diagram.
		/// </summary>
		public override void OnBoundsFixup(Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Decorator host shapes are repositioned only on the first fixup pass. Later
			// iterations leave them alone.
			if ((iteration == 0))
			{
				global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decos = this.Decorators;
				for (int i = 0; (i < decos.Count); i = (i + 1))
				{
					Microsoft.VisualStudio.Modeling.Diagrams.Decorator currentDeco = decos[i];
					if (currentDeco.RequiresHost)
					{
						// Only decorators that need a host shape are moved, matching the set
						// configured in OnInitialize.
						currentDeco.RepositionHostShape(currentDeco.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			Microsoft.VisualStudio.Modeling.Diagrams.TextField locField1 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			// The default text comes from the model's resource manager, keyed by this resource
			// name.
			locField1.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("StateShapeNameDefaultText");
			locField1.DefaultFocusable = true;
			// Auto-size lets the field grow with its text. The minimums below keep at least one
			// line and one character of space when the text is empty.
			locField1.DefaultAutoSize = true;
			locField1.AnchoringBehavior.MinimumHeightInLines = 1;
			locField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marked invisible to accessibility tools.
			locField1.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			// Only the name uses the bold font. The entry and exit action fields fall back to the
			// default shape text font.
			locField1.DefaultFontId = new Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextBold8");
			shapeFields.Add(locField1);
			Microsoft.VisualStudio.Modeling.Diagrams.TextField locField2 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("EntryAction");
			locField2.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("StateShapeEntryActionDefaultText");
			locField2.DefaultFocusable = true;
			locField2.DefaultAutoSize = true;
			locField2.AnchoringBehavior.MinimumHeightInLines = 1;
			locField2.AnchoringBehavior.MinimumWidthInCharacters = 1;
			locField2.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(locField2);
			Microsoft.VisualStudio.Modeling.Diagrams.TextField locField3 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("ExitAction");
			locField3.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("StateShapeExitActionDefaultText");
			locField3.DefaultFocusable = true;
			locField3.DefaultAutoSize = true;
			locField3.AnchoringBehavior.MinimumHeightInLines = 1;
			locField3.AnchoringBehavior.MinimumWidthInCharacters = 1;
			locField3.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(locField3);
		}
		
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The names looked up here must match the TextField names created in
			// InitializeShapeFields. FindShapeField would otherwise return nothing for the
			// decorator.
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeField locShapeField1 = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Name");
			Microsoft.VisualStudio.Modeling.Diagrams.Decorator locDecorator1 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(locShapeField1, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(locDecorator1);
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeField locShapeField2 = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "EntryAction");
			// The vertical offset of 0.125 places the entry action one step below the centred
			// name.
			Microsoft.VisualStudio.Modeling.Diagrams.Decorator locDecorator2 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(locShapeField2, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0, 0.125));
			decorators.Add(locDecorator2);
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeField locShapeField3 = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExitAction");
			// The offset of 0.25, twice the entry action's, stacks the exit action below the entry
			// action at the same left edge.
			Microsoft.VisualStudio.Modeling.Diagrams.Decorator locDecorator3 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(locShapeField3, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0, 0.25));
			decorators.Add(locDecorator3);
		}
		#endregion
		#region State domain properties
		#region FillColor domain property
		/// <summary>
		/// DomainProperty FillColorDomainPropertyId
		/// </summary>
		public static readonly global::System.Guid FillColorDomainPropertyId = new global::System.Guid(0x2A8FE456, 0x7044, 0x4678, 0xBB, 0x89, 0x3B, 0x86, 0xD4, 0xD9, 0x1A, 0x2C);
		
		/// <summary>
		/// Value handler for the FillColor domain property.
		/// </summary>
		internal sealed class FillColorPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.StateShape, global::System.Drawing.Color>
		{
			#region Constructor
			/// <summary>
			/// The constructor is private, so Instance is the only handler in existence.
			/// </summary>
			private FillColorPropertyHandler()
			{
			}
			#endregion

			/// <summary>
			/// The Id of the FillColor domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return global::dorbevo.Modelling.StateDiagrams.StateShape.FillColorDomainPropertyId;
				}
			}
			
			/// <summary>
			/// GetValue of the FillColor property.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(global::dorbevo.Modelling.StateDiagrams.StateShape element)
			{
				if ((element == null))
				{
					// A null element is rejected before any style lookup.
					throw new System.ArgumentNullException("element");
				}
				return element.GetFillColorValue();
			}
			
			/// <summary>
			/// SetValue of the FillColor property.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.StateShape element, global::System.Drawing.Color newValue)
			{
				if ((element == null))
				{
					// This check comes before GetValue, so ValueChanging is never raised for a
					// null element.
					throw new System.ArgumentNullException("element");
				}
				// Reading the current value first lets an unchanged colour end the call without
				// raising ValueChanging or ValueChanged. System.Drawing.Color equality also
				// compares named-colour state. A named colour and an ARGB colour with the same
				// channels count as different and still raise the events.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				if ((newValue != oldValue))
				{
					this.ValueChanging(element, oldValue, newValue);
					element.SetFillColorValue(newValue);
					// The reported new value is read back from the style set rather than taken
					// from the argument, so listeners see what is actually stored.
					this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}
			
			/// <summary>
			/// Singleton property handler instance.
			/// </summary>
			public static readonly FillColorPropertyHandler Instance = new FillColorPropertyHandler();
		}
		
		/// <summary>
		/// FillColor domain Property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind = Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.StateShape/FillColor.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.StateShape/FillColor.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2a8fe456-7044-4678-bb89-3b86d4d91a2c")]
		public System.Drawing.Color FillColor
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// All reads go through the singleton handler, so the property and the handler
				// always agree on the stored value.
				return global::dorbevo.Modelling.StateDiagrams.StateShape.FillColorPropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Setting the property goes through the handler, which raises the change events
				// and skips them when the value is unchanged.
				global::dorbevo.Modelling.StateDiagrams.StateShape.FillColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#endregion
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// The handler is attached to each shape's instance resources, once per shape rather
			// than once for the type.
			this.DoubleClick += new global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventHandler(this.StateShape_DoubleClick);
		}
		private void StateShape_DoubleClick(object sender, global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs e)
		{
		}
	}
	#endregion
	#endregion
}
#pragma warning restore 1591
