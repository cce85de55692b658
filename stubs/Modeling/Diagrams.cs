// Stand-in for the modelling SDK's design surface: its domain model, diagrams, shapes, compartments and connectors as elements of the diagram
// tied to their subject (bounds as numbers), the fix-up that makes them, the connect action and the view pieces a diagram uses to pick it;
// styles, fields and decorators are plain data, of which what is read is kept (nothing is painted, no mouse, no window). Written from the callers in this code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject
{
	public enum VGRoutingStyle { VGRouteStraight, VGRouteRectilinear, VGRS_Straight = VGRouteStraight, VGRSCenterToCenter, VGRSStraight = VGRouteStraight }
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c01")]
	public class CoreDesignSurfaceDomainModel : DomainModel
	{
		public static readonly Guid DomainModelId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c01");
		public CoreDesignSurfaceDomainModel(Store store) : base(store, DomainModelId) { }

		protected override Type[] GetGeneratedDomainModelTypes()
		{
			return new[] { typeof(PresentationElement), typeof(ShapeElement), typeof(NodeShape), typeof(CompartmentShape), typeof(Diagram), typeof(LinkShape), typeof(BinaryLinkShape),
				typeof(Compartment), typeof(ElementListCompartment), typeof(PresentationViewsSubject), typeof(ParentShapeContainsNestedChildShapes), typeof(LinkConnectsFromNode), typeof(LinkConnectsToNode) };
		}

		protected override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			return new[] { new DomainMemberInfo(typeof(NodeShape), "AbsoluteBounds", NodeShape.AbsoluteBoundsDomainPropertyId, typeof(NodeShape.AbsoluteBoundsPropertyHandler)) };
		}

		protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			return new[]
			{
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Subject", PresentationViewsSubject.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Presentation", PresentationViewsSubject.PresentationDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "ParentShape", ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "NestedChildShapes", ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId),
				new DomainRolePlayerInfo(typeof(LinkConnectsFromNode), "Link", LinkConnectsFromNode.LinkDomainRoleId),
				new DomainRolePlayerInfo(typeof(LinkConnectsFromNode), "Node", LinkConnectsFromNode.NodeDomainRoleId),
				new DomainRolePlayerInfo(typeof(LinkConnectsToNode), "Link", LinkConnectsToNode.LinkDomainRoleId),
				new DomainRolePlayerInfo(typeof(LinkConnectsToNode), "Node", LinkConnectsToNode.NodeDomainRoleId),
			};
		}
	}

	/// <summary>Links a shape or connector to the model element it shows; deleting the subject deletes the shape.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c02")]
	[DomainRelationship]
	public sealed class PresentationViewsSubject : ElementLink
	{
		public static readonly Guid SubjectDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c03");
		public static readonly Guid PresentationDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c04");

		public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, PropertyName = "Presentation", Multiplicity = Multiplicity.ZeroMany)]
		public ModelElement Subject { get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, PropertyName = "Subject", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public PresentationElement Presentation { get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); } }

		public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element) { return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId); }
		public static System.Collections.ObjectModel.ReadOnlyCollection<PresentationViewsSubject> GetLinksToPresentation(ModelElement subject) { return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(subject, SubjectDomainRoleId); }
	}

	/// <summary>A shape's place on its parent (the diagram, or a compartment shape for its compartments); deleting the parent deletes the children.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c10")]
	[DomainRelationship(IsEmbedding = true)]
	public sealed class ParentShapeContainsNestedChildShapes : ElementLink
	{
		public static readonly Guid ParentShapeDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c11");
		public static readonly Guid NestedChildShapesDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c12");
		public ParentShapeContainsNestedChildShapes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, PropertyName = "NestedChildShapes", Multiplicity = Multiplicity.ZeroMany)]
		public ShapeElement ParentShape { get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, ParentShapeDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, PropertyName = "ParentShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public ShapeElement NestedChildShapes { get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, NestedChildShapesDomainRoleId); } }
	}

	/// <summary>The shape a connector starts from; deleting the shape deletes the connector.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c13")]
	[DomainRelationship]
	public sealed class LinkConnectsFromNode : ElementLink
	{
		public static readonly Guid LinkDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c14");
		public static readonly Guid NodeDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c15");
		public LinkConnectsFromNode(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, PropertyName = "FromShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public BinaryLinkShape Link { get { return (BinaryLinkShape)DomainRoleInfo.GetRolePlayer(this, LinkDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, PropertyName = "FromLinks", Multiplicity = Multiplicity.ZeroMany)]
		public NodeShape Node { get { return (NodeShape)DomainRoleInfo.GetRolePlayer(this, NodeDomainRoleId); } }
	}

	/// <summary>The shape a connector ends at; deleting the shape deletes the connector.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c16")]
	[DomainRelationship]
	public sealed class LinkConnectsToNode : ElementLink
	{
		public static readonly Guid LinkDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c17");
		public static readonly Guid NodeDomainRoleId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c18");
		public LinkConnectsToNode(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, PropertyName = "ToShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public BinaryLinkShape Link { get { return (BinaryLinkShape)DomainRoleInfo.GetRolePlayer(this, LinkDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, PropertyName = "ToLinks", Multiplicity = Multiplicity.ZeroMany)]
		public NodeShape Node { get { return (NodeShape)DomainRoleInfo.GetRolePlayer(this, NodeDomainRoleId); } }
	}

	public class CoreDesignSurfaceCopyClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship) { return VisitorFilterResult.DoNotCare; }
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer) { return VisitorFilterResult.DoNotCare; }
	}

	/// <summary>Takes a deleted element's shapes along, a deleted shape's nested shapes, and a deleted shape's connectors.</summary>
	public class CoreDesignSurfaceDeleteClosure : IElementVisitorFilter
	{
		private static readonly Guid[] roles = { PresentationViewsSubject.PresentationDomainRoleId, ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId, LinkConnectsFromNode.LinkDomainRoleId, LinkConnectsToNode.LinkDomainRoleId };
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship) { return VisitorFilterResult.DoNotCare; }
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return roles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c05")]
	public abstract class PresentationElement : ModelElement
	{
		protected PresentationElement(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		public ModelElement ModelElement
		{
			get { return DomainRoleInfo.GetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId); }
			set { DomainRoleInfo.SetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId, value); }
		}
		internal override ModelElement MergeTarget { get { return ModelElement ?? this; } }
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c06")]
	public abstract partial class ShapeElement : PresentationElement
	{
		private StyleSet styleSet;
		internal readonly Dictionary<string, string> texts = new Dictionary<string, string>();
		protected ShapeElement(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		protected virtual StyleSet ClassStyleSet { get { return styleSet ?? (styleSet = CreateClassStyleSet()); } }
		public virtual IList<ShapeField> ShapeFields { get { return CreateShapeFields(); } }
		public virtual IList<Decorator> Decorators { get { return CreateDecorators(); } }

		protected StyleSet CreateClassStyleSet() { StyleSet s = new StyleSet(); InitializeResources(s); return s; }
		protected IList<ShapeField> CreateShapeFields() { List<ShapeField> l = new List<ShapeField>(); InitializeShapeFields(l); return l; }
		protected IList<Decorator> CreateDecorators() { List<Decorator> l = new List<Decorator>(); InitializeDecorators(ShapeFields, l); return l; }

		protected virtual void InitializeResources(StyleSet classStyleSet) { }
		protected virtual void InitializeInstanceResources() { }
		protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields) { }
		protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators) { }

		/// <summary>Called once the shape is placed and configured (and again after a load): fills the texts of its decorators.</summary>
		public virtual void OnInitialize() { Refresh(); }

		/// <summary>Fills the texts the shape keeps: its decorators' (and a compartment shape's rows).</summary>
		internal virtual void Refresh() { foreach (Decorator d in Decorators) d.UpdateText(this); }

		public static Decorator FindDecorator(IList<Decorator> decorators, string name) { return decorators.FirstOrDefault(d => d.Field.Name == name); }
		public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string name) { return shapeFields.FirstOrDefault(f => f.Name == name); }

		public ShapeElement ParentShape
		{
			get { return (ShapeElement)DomainRoleInfo.GetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId); }
		}
		public LinkedElementCollection<ShapeElement> NestedChildShapes { get { return new LinkedElementCollection<ShapeElement>(this, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId); } }

		/// <summary>The diagram the shape is on (a diagram is on itself).</summary>
		public Diagram Diagram
		{
			get
			{
				for (ShapeElement s = this; s != null; s = s.ParentShape) if (s is Diagram) return (Diagram)s;
				return null;
			}
		}
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c07")]
	public abstract partial class NodeShape : ShapeElement
	{
		public static readonly Guid AbsoluteBoundsDomainPropertyId = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c19");
		private RectangleD absoluteBounds;
		protected NodeShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		/// <summary>Position and size on the diagram, in inches.</summary>
		public RectangleD AbsoluteBounds { get { return absoluteBounds; } set { AbsoluteBoundsPropertyHandler.Instance.SetValue(this, value); } }
		public SizeD Size { get { return absoluteBounds.Size; } set { AbsoluteBounds = new RectangleD(absoluteBounds.Location, value); } }
		public virtual SizeD DefaultSize { get { return new SizeD(1, 1); } }

		internal sealed class AbsoluteBoundsPropertyHandler : DomainPropertyValueHandler<NodeShape, RectangleD>
		{
			public static readonly AbsoluteBoundsPropertyHandler Instance = new AbsoluteBoundsPropertyHandler();
			public override Guid DomainPropertyId { get { return AbsoluteBoundsDomainPropertyId; } }
			public override RectangleD GetValue(NodeShape element) { return element.absoluteBounds; }
			public override void SetValue(NodeShape element, RectangleD newValue)
			{
				// Every new value passes the shape's bounds rule (not an undo's).
				if (element.BoundsRules != null && !element.Store.quiet) newValue = element.BoundsRules.GetCompliantBounds(element, newValue);
				RectangleD oldValue = element.absoluteBounds;
				if (oldValue.Equals(newValue)) return;
				ValueChanging(element, oldValue, newValue);
				element.absoluteBounds = newValue;
				element.MovePorts(oldValue);
				ValueChanged(element, oldValue, newValue);
			}
		}
	}

	/// <summary>A shape with list compartments: each mapping fills the compartment of its name with rows, one per element.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c08")]
	public abstract partial class CompartmentShape : NodeShape
	{
		protected CompartmentShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		public virtual CompartmentDescription[] GetCompartmentDescriptions() { return new CompartmentDescription[0]; }
		public CompartmentMapping[] GetCompartmentMappings() { return ModelElement == null ? new CompartmentMapping[0] : GetCompartmentMappings(ModelElement.GetType()); }
		protected virtual CompartmentMapping[] GetCompartmentMappings(Type melType) { return new CompartmentMapping[0]; }
		internal override void Refresh()
		{
			base.Refresh();
			foreach (CompartmentMapping mapping in GetCompartmentMappings()) mapping.InitializeCompartmentShape(this);
		}
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c1a")]
	public abstract class Compartment : ShapeElement
	{
		protected Compartment(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		public string Name { get; set; }
		public string Title { get; set; }
		internal override ModelElement MergeTarget { get { return ParentShape != null ? ParentShape.MergeTarget : this; } }
	}

	/// <summary>A compartment listing elements: Items are the elements (refilled by its mapping), Rows the current text of each, as a repaint would show it.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c1b")]
	public class ElementListCompartment : Compartment
	{
		public ElementListCompartment(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { Items = new ModelElement[0]; }
		public IList<ModelElement> Items { get; internal set; }
		internal DomainPropertyInfo displayProperty;
		public IList<string> Rows { get { return Items.Where(e => !e.IsDeleted).Select(e => Convert.ToString(displayProperty.GetValue(e), System.Globalization.CultureInfo.InvariantCulture)).ToList().AsReadOnly(); } }
	}

	public abstract class CompartmentDescription
	{
		protected CompartmentDescription(string name, string title) { Name = name; Title = title; }
		public string Name { get; private set; }
		public string Title { get; private set; }
	}

	public partial class FontSettings { }

	public class ElementListCompartmentDescription : CompartmentDescription
	{
		public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor, Color compartmentFillColor, bool allowCustomCompartmentFillColor,
			FontSettings titleFontSettings, FontSettings itemFontSettings, bool isDefaultCollapsed) : base(name, title) { }
	}

	public abstract class CompartmentMapping
	{
		protected CompartmentMapping(string compartmentId) { CompartmentId = compartmentId; }
		public string CompartmentId { get; private set; }
		public abstract void InitializeCompartmentShape(CompartmentShape parentShape);
	}

	public delegate IList ElementListGetter(ModelElement rootElement);

	/// <summary>Fills a list compartment with the elements the getter gives for the shape's subject; a row shows the display property of its element.</summary>
	public class ElementListCompartmentMapping : CompartmentMapping
	{
		private readonly Guid displayPropertyId;
		private readonly ElementListGetter getter;

		/// <summary>The last three arguments are hooks the parts pass as null; they are not used here.</summary>
		public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter, object hook1, object hook2, object hook3) : base(compartmentId)
		{
			this.displayPropertyId = displayPropertyId; getter = elementListGetter;
		}

		public override void InitializeCompartmentShape(CompartmentShape parentShape)
		{
			ElementListCompartment compartment = parentShape.NestedChildShapes.OfType<ElementListCompartment>().FirstOrDefault(c => c.Name == CompartmentId);
			if (compartment == null)
			{
				CompartmentDescription description = parentShape.GetCompartmentDescriptions().FirstOrDefault(d => d != null && d.Name == CompartmentId);
				compartment = new ElementListCompartment(parentShape.Partition) { Name = CompartmentId, Title = description != null ? description.Title : CompartmentId };
				parentShape.NestedChildShapes.Add(compartment);
			}
			compartment.displayProperty = parentShape.Store.DomainDataDirectory.GetDomainProperty(displayPropertyId);
			compartment.Items = (getter(parentShape.ModelElement) ?? new ModelElement[0]).Cast<ModelElement>().ToList().AsReadOnly();
		}
	}

	/// <summary>
	/// A diagram: a shape whose subject is a model root. FixUpDiagram gives a new element of that root a shape made by CreateChildShape,
	/// placed on the next free spot; a connector is connected by the part's OnChildConfiguring (and dropped if an end has no shape here).
	/// </summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c09")]
	public abstract partial class Diagram : NodeShape
	{
		protected Diagram(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

		/// <summary>The view showing the diagram; the host makes one with new DiagramView(diagram).</summary>
		public DiagramView ActiveDiagramView { get; internal set; }
		public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs) { }

		protected virtual bool ShouldAddShapeForElement(ModelElement element) { return true; }
		protected virtual ShapeElement CreateChildShape(ModelElement element) { return null; }
		protected virtual void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup) { }

		/// <summary>Gives newChild its shape in every shape of existingParent that holds child shapes: a diagram, a swimlane on one, or a node shape on a diagram with ports.</summary>
		public static void FixUpDiagram(ModelElement existingParent, ModelElement newChild)
		{
			foreach (ShapeElement parent in PresentationViewsSubject.GetPresentation(existingParent).OfType<ShapeElement>().Where(s => s is Diagram || s is SwimlaneShape || HoldsPorts(s)).ToList())
				if (parent.Diagram != null) parent.Diagram.FixUpChild(parent, newChild, false);
		}

		private ShapeElement FixUpChild(ShapeElement parent, ModelElement element, bool duringViewFixup)
		{
			if (element.IsDeleted || PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>().Any(s => s.Diagram == this) || !ShouldAddShapeForElement(element)) return null;
			if (ShapeFields == null) return null; // the diagram's fields first: reading them registers the shapes' decorator maps
			ShapeElement child = CreateChildShape(element);
			if (child == null) return null;
			child.ModelElement = element;
			NodeShape node = child as NodeShape;
			RectangleD place = node == null ? RectangleD.Empty : NextPlace(parent, node);
			parent.NestedChildShapes.Add(child);
			if (node != null) node.AbsoluteBounds = place; // placed on its parent, as the rules that watch bounds expect
			OnChildConfiguring(child, duringViewFixup);
			BinaryLinkShape link = child as BinaryLinkShape;
			if (link != null && (link.FromShape == null || link.ToShape == null)) { child.Delete(); return null; }
			child.OnInitialize();
			return child;
		}

		/// <summary>
		/// After a load (with the subject set): shapes for the subject's embedded elements and connectors for the links between shown elements
		/// that have none yet, loaded connectors connected, and every shape's compartments and texts filled.
		/// </summary>
		public void PostDeserialization(bool hasModelElement)
		{
			ModelElement subject = ModelElement;
			if (!hasModelElement || subject == null || ShapeFields == null) return; // the diagram's fields first, as in FixUpChild
			FixUpEmbedded(this, subject);
			foreach (ShapeElement shape in ShapesOnDiagram().ToList())
			{
				BinaryLinkShape connector = shape as BinaryLinkShape;
				if (connector != null && connector.ModelElement == null) BindConnector(connector);
				if (connector != null && (connector.FromShape == null || connector.ToShape == null)) OnChildConfiguring(connector, true);
				shape.OnInitialize();
			}
			foreach (ElementLink link in Store.ElementDirectory.AllElements.OfType<ElementLink>().Where(l => l.players.All(p => p != null && !(p is PresentationElement))).ToList())
				if (link.players.All(p => PresentationViewsSubject.GetPresentation(p).OfType<NodeShape>().Any(s => s.Diagram == this))) FixUpChild(this, link, true);
		}
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c0a")]
	public abstract class LinkShape : ShapeElement
	{
		protected LinkShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		[CLSCompliant(false)]
		protected virtual GraphObject.VGRoutingStyle DefaultRoutingStyle { get { return GraphObject.VGRoutingStyle.VGRouteRectilinear; } }
	}

	/// <summary>A connector between two node shapes (FromShape, ToShape).</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c0b")]
	public abstract partial class BinaryLinkShape : LinkShape
	{
		protected BinaryLinkShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		/// <summary>The arrowheads are painting only: nothing here draws or reads them.</summary>
		protected void SetDecorators(LinkDecorator sourceDecorator, LinkDecorator targetDecorator, bool fixedDecorators) { }

		public NodeShape FromShape
		{
			get { return (NodeShape)DomainRoleInfo.GetLinkedElement(this, LinkConnectsFromNode.LinkDomainRoleId); }
			set { DomainRoleInfo.SetLinkedElement(this, LinkConnectsFromNode.LinkDomainRoleId, value); }
		}
		public NodeShape ToShape
		{
			get { return (NodeShape)DomainRoleInfo.GetLinkedElement(this, LinkConnectsToNode.LinkDomainRoleId); }
			set { DomainRoleInfo.SetLinkedElement(this, LinkConnectsToNode.LinkDomainRoleId, value); }
		}
		public void Connect(NodeShape fromShape, NodeShape toShape) { FromShape = fromShape; ToShape = toShape; EnsureConnectionPoints(fromShape, toShape); }
	}

	#region Connect action and the view pieces that pick it
	public class PaintFeedbackArgs : EventArgs { }

	/// <summary>What a connect tool does with two shapes: the SDK asks CanCreateConnection on mouse-down (no target) and mouse-up, then CreateConnection.</summary>
	public abstract partial class ConnectionType
	{
		public abstract bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning);
		public abstract void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs);
	}

	public abstract partial class MouseAction : IDisposable
	{
		protected MouseAction(Diagram diagram) { Diagram = diagram; }
		public Diagram Diagram { get; private set; }
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool disposing) { }
	}

	public partial class ConnectAction : MouseAction
	{
		public ConnectAction(Diagram diagram, bool requiresTransaction) : base(diagram) { }
		protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return new ConnectionType[0]; }

		/// <summary>
		/// The host's entry for a drag from source to target with this tool, inside a transaction the caller holds: the first connection type
		/// that accepts the source alone and then the pair creates the connection. False (with the types' warning, if any) when refused.
		/// Either way the gesture ends: the action is deactivated.
		/// </summary>
		public bool Connect(ShapeElement source, ShapeElement target, out string warning)
		{
			warning = string.Empty;
			foreach (ConnectionType type in GetConnectionTypes(source, target) ?? new ConnectionType[0])
				if (type.CanCreateConnection(source, null, ref warning) && type.CanCreateConnection(source, target, ref warning))
				{
					type.CreateConnection(source, target, new PaintFeedbackArgs());
					Deactivate();
					return true;
				}
			Deactivate();
			return false;
		}
	}

	/// <summary>The view of a diagram. The host sets SelectedToolboxItem (the toolbox item the user picked), then calls the diagram's OnViewMouseEnter.</summary>
	public partial class DiagramView
	{
		public DiagramView(Diagram diagram) { DiagramClientView = new DiagramClientView(this); diagram.ActiveDiagramView = this; }
		public DiagramClientView DiagramClientView { get; private set; }
		public Design.ModelingToolboxItem SelectedToolboxItem { get; set; }
		public bool SelectedToolboxItemSupportsFilterString(string filterString)
		{
			return SelectedToolboxItem != null && SelectedToolboxItem.Filters != null && SelectedToolboxItem.Filters.Any(f => f.FilterString == filterString);
		}
	}

	public class DiagramClientView
	{
		internal DiagramClientView(DiagramView view) { }
		/// <summary>The action the diagram picked for the selected tool (a ConnectAction for a connector tool), or null.</summary>
		public MouseAction ActiveMouseAction { get; set; }
	}

	public class DiagramPointEventArgs : EventArgs
	{
		public DiagramPointEventArgs(DiagramClientView diagramClientView) { DiagramClientView = diagramClientView; }
		public DiagramClientView DiagramClientView { get; private set; }
	}
	#endregion

	public sealed partial class StyleSetResourceId
	{
		public StyleSetResourceId(string name) { }
	}

	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId("ConnectionLine");
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId("ConnectionLineDecorator");
		public static readonly StyleSetResourceId ShapeOutline = new StyleSetResourceId("ShapeOutline");
	}

	public static partial class DiagramBrushes
	{
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId("ConnectionLineDecorator");
		public static readonly StyleSetResourceId ShapeBackground = new StyleSetResourceId("ShapeBackground");
	}

	public class PenSettings
	{
		public Color Color { get; set; }
		public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
	}

	public partial class BrushSettings
	{
		public Color Color { get; set; }
	}

	public partial class StyleSet
	{
		public IDictionary<StyleSetResourceId, BrushSettings> Brushes { get; } = new Dictionary<StyleSetResourceId, BrushSettings>();
		public void OverridePen(StyleSetResourceId id, PenSettings settings) { }
		public void OverrideBrush(StyleSetResourceId id, BrushSettings settings) { Brushes[id] = settings; }
	}

	public partial struct PointD
	{
		public PointD(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
		public static readonly PointD Empty = new PointD();
	}

	public struct SizeD
	{
		public SizeD(double width, double height) { Width = width; Height = height; }
		public double Width { get; set; }
		public double Height { get; set; }
	}

	/// <summary>A rectangle in inches; ToString gives "X, Y, Width, Height" (invariant culture).</summary>
	public partial struct RectangleD
	{
		public RectangleD(PointD location, SizeD size) : this(location.X, location.Y, size.Width, size.Height) { }
		public RectangleD(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public PointD Location { get { return new PointD(X, Y); } }
		public SizeD Size { get { return new SizeD(Width, Height); } }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", X, Y, Width, Height); }
	}

	public class ShapeField
	{
		public ShapeField(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public partial class AnchoringBehavior
	{
		public double MinimumHeightInLines { get; set; }
		public double MinimumWidthInCharacters { get; set; }
	}

	public partial class TextField : ShapeField
	{
		public TextField(string name) : base(name) { }
		internal Guid associatedPropertyId;

		/// <summary>The text the field shows on the shape: its associated property's value, else the text last set on the shape, else DefaultText.</summary>
		public string GetDisplayText(ShapeElement parentShape)
		{
			string text;
			if (associatedPropertyId != Guid.Empty && parentShape.ModelElement != null)
				return Convert.ToString(parentShape.Store.DomainDataDirectory.GetDomainProperty(associatedPropertyId).GetValue(parentShape.ModelElement), System.Globalization.CultureInfo.InvariantCulture);
			return parentShape.texts.TryGetValue(Name, out text) ? text : DefaultText;
		}
		public string DefaultText { get; set; }
		public bool DefaultFocusable { get; set; }
		public bool DefaultAutoSize { get; set; }
		public AnchoringBehavior AnchoringBehavior { get; } = new AnchoringBehavior();
		public System.Windows.Forms.AccessibleStates DefaultAccessibleState { get; set; }
	}

	public abstract partial class Decorator
	{
		protected Decorator(ShapeField field) { Field = field; }
		public ShapeField Field { get; private set; }
		public virtual bool RequiresHost { get { return false; } }
		public virtual void ConfigureHostShape(ShapeElement host) { }

		/// <summary>Binds the decorator's text to a property of the shape's subject; the text then always shows its current value.</summary>
		public void AssociateValueWith(Store store, AssociatedPropertyInfo propertyInfo)
		{
			TextField field = Field as TextField;
			if (field != null) field.associatedPropertyId = propertyInfo.PropertyId;
		}

		/// <summary>Refreshes the text of this decorator on the shapes presenting element (of the class given or derived).</summary>
		public void UpdateDecoratorHostShapes(ModelElement element, Guid domainClassId)
		{
			if (!element.GetDomainClass().IsDerivedFrom(domainClassId)) return;
			foreach (ShapeElement shape in PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>())
				if (shape.Decorators.Contains(this)) UpdateText(shape);
		}

		/// <summary>A text decorator not bound by AssociateValueWith shows the subject's property of the field's name, read now.</summary>
		internal void UpdateText(ShapeElement shape)
		{
			ModelElement subject = shape.ModelElement;
			if (!(Field is TextField) || subject == null) return;
			DomainPropertyInfo property = subject.GetDomainClass().AllDomainProperties.FirstOrDefault(p => p.Name == Field.Name);
			if (property != null) shape.texts[Field.Name] = Convert.ToString(property.GetValue(subject), System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public sealed partial class AssociatedPropertyInfo
	{
		public AssociatedPropertyInfo(Guid propertyId) { PropertyId = propertyId; }
		public Guid PropertyId { get; private set; }
	}

	public enum ShapeDecoratorPosition { Center, InnerTopCenter, InnerBottomLeft, InnerBottomRight, InnerTopRight, InnerTopLeft, OuterBottomCenter }

	public class ShapeDecorator : Decorator
	{
		public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset) : base(field) { }
	}

	public enum ConnectorDecoratorPosition { SourceTop, SourceBottom, TargetTop, TargetBottom, CenterTop }

	public class ConnectorDecorator : Decorator
	{
		public ConnectorDecorator(ShapeField field, ConnectorDecoratorPosition position, PointD offset) : base(field) { }
	}

	public sealed partial class LinkDecorator
	{
		private LinkDecorator(string name) { }
		public static readonly LinkDecorator DecoratorFilledDiamond = new LinkDecorator("FilledDiamond");
		public static readonly LinkDecorator DecoratorHollowArrow = new LinkDecorator("HollowArrow");
	}

	public static class ImageHelper
	{
		public static Image GetImage(object resource) { return resource as Image; }
	}
}
