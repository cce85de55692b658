// Stand-in for the modelling SDK's design surface: its domain model, shapes and connectors as elements tied to their subject, and styles, fields and decorators kept as plain data (nothing is painted); written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject
{
	public enum VGRoutingStyle { VGRouteStraight, VGRouteRectilinear }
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
			return new[] { typeof(PresentationElement), typeof(ShapeElement), typeof(NodeShape), typeof(CompartmentShape), typeof(Diagram), typeof(LinkShape), typeof(BinaryLinkShape), typeof(PresentationViewsSubject) };
		}

		protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			return new[]
			{
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Subject", PresentationViewsSubject.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Presentation", PresentationViewsSubject.PresentationDomainRoleId),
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

		public PresentationViewsSubject(ModelElement subject, PresentationElement presentation)
			: this(subject.Partition, new[] { new RoleAssignment(SubjectDomainRoleId, subject), new RoleAssignment(PresentationDomainRoleId, presentation) }, null) { }
		public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

		[DomainRole(DomainRoleOrder.Source, PropertyName = "Presentation", Multiplicity = Multiplicity.ZeroMany)]
		public ModelElement Subject { get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); } }

		[DomainRole(DomainRoleOrder.Target, PropertyName = "Subject", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public PresentationElement Presentation { get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); } }

		public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element) { return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId); }
	}

	public class CoreDesignSurfaceCopyClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship) { return VisitorFilterResult.DoNotCare; }
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer) { return VisitorFilterResult.DoNotCare; }
	}

	/// <summary>Takes a deleted element's shapes and connectors along.</summary>
	public class CoreDesignSurfaceDeleteClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship) { return VisitorFilterResult.DoNotCare; }
		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return targetDomainRole.Id == PresentationViewsSubject.PresentationDomainRoleId ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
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
	public abstract class ShapeElement : PresentationElement
	{
		private StyleSet styleSet;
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
		public virtual void OnInitialize() { }

		public static Decorator FindDecorator(IList<Decorator> decorators, string name) { return decorators.FirstOrDefault(d => d.Field.Name == name); }
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c07")]
	public abstract class NodeShape : ShapeElement
	{
		protected NodeShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c08")]
	public abstract class CompartmentShape : NodeShape
	{
		protected CompartmentShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c09")]
	public abstract class Diagram : NodeShape
	{
		protected Diagram(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c0a")]
	public abstract class LinkShape : ShapeElement
	{
		protected LinkShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		[CLSCompliant(false)]
		protected virtual GraphObject.VGRoutingStyle DefaultRoutingStyle { get { return GraphObject.VGRoutingStyle.VGRouteRectilinear; } }
	}

	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c0b")]
	public abstract class BinaryLinkShape : LinkShape
	{
		protected BinaryLinkShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		public LinkDecorator SourceDecorator { get; private set; }
		public LinkDecorator TargetDecorator { get; private set; }
		protected void SetDecorators(LinkDecorator sourceDecorator, LinkDecorator targetDecorator, bool fixedDecorators) { SourceDecorator = sourceDecorator; TargetDecorator = targetDecorator; }
	}

	public sealed class StyleSetResourceId
	{
		public StyleSetResourceId(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId("ConnectionLine");
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId("ConnectionLineDecorator");
	}

	public static class DiagramBrushes
	{
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId("ConnectionLineDecorator");
	}

	public class PenSettings
	{
		public Color Color { get; set; }
		public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
	}

	public class BrushSettings
	{
		public Color Color { get; set; }
	}

	public class StyleSet
	{
		public IDictionary<StyleSetResourceId, PenSettings> Pens { get; } = new Dictionary<StyleSetResourceId, PenSettings>();
		public IDictionary<StyleSetResourceId, BrushSettings> Brushes { get; } = new Dictionary<StyleSetResourceId, BrushSettings>();
		public void OverridePen(StyleSetResourceId id, PenSettings settings) { Pens[id] = settings; }
		public void OverrideBrush(StyleSetResourceId id, BrushSettings settings) { Brushes[id] = settings; }
	}

	public struct PointD
	{
		public PointD(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
		public static readonly PointD Empty = new PointD();
	}

	public class ShapeField
	{
		public ShapeField(string name) { Name = name; }
		public string Name { get; private set; }
	}

	public class AnchoringBehavior
	{
		public double MinimumHeightInLines { get; set; }
		public double MinimumWidthInCharacters { get; set; }
	}

	public class TextField : ShapeField
	{
		public TextField(string name) : base(name) { }
		public string DefaultText { get; set; }
		public bool DefaultFocusable { get; set; }
		public bool DefaultAutoSize { get; set; }
		public AnchoringBehavior AnchoringBehavior { get; } = new AnchoringBehavior();
		public System.Windows.Forms.AccessibleStates DefaultAccessibleState { get; set; }
	}

	public abstract class Decorator
	{
		protected Decorator(ShapeField field) { Field = field; }
		public ShapeField Field { get; private set; }
		public virtual bool RequiresHost { get { return false; } }
		public virtual void ConfigureHostShape(ShapeElement host) { }
	}

	public enum ConnectorDecoratorPosition { SourceTop, SourceBottom, TargetTop, TargetBottom }

	public class ConnectorDecorator : Decorator
	{
		public ConnectorDecorator(ShapeField field, ConnectorDecoratorPosition position, PointD offset) : base(field) { Position = position; Offset = offset; }
		public ConnectorDecoratorPosition Position { get; private set; }
		public PointD Offset { get; private set; }
	}

	public sealed class LinkDecorator
	{
		private LinkDecorator(string name) { Name = name; }
		public string Name { get; private set; }
		public static readonly LinkDecorator DecoratorFilledDiamond = new LinkDecorator("FilledDiamond");
		public static readonly LinkDecorator DecoratorHollowArrow = new LinkDecorator("HollowArrow");
	}

	public static class ImageHelper
	{
		public static Image GetImage(object resource) { return resource as Image; }
	}
}
