// Stand-in for more of the modelling SDK's design surface, written from the callers in the activity designer (002): swimlanes and image
// shapes, bounds rules and the placing of new shapes, the diagram's merge operations, hit test and shape walk, orphaned shapes, the
// connect action's cursor and events, and style, field and decorator data (what is read is kept, nothing is painted).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public enum BoundsFixupState { ViewFixup }

	/// <summary>Makes the bounds a shape is given compliant; NodeShape.AbsoluteBounds passes every new value through its shape's rule.</summary>
	public class BoundsRules
	{
		public virtual RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds) { return proposedBounds; }
	}

	public sealed class ShapeGeometry
	{
		internal ShapeGeometry(string name) { }
	}

	public static class ShapeGeometries
	{
		public static readonly ShapeGeometry Rectangle = new ShapeGeometry("Rectangle");
		public static readonly ShapeGeometry RoundedRectangle = new ShapeGeometry("RoundedRectangle");
		public static readonly ShapeGeometry Ellipse = new ShapeGeometry("Ellipse");
	}

	public abstract partial class ShapeElement
	{
		public virtual bool HasBackgroundGradient { get { return false; } }
		public virtual System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode { get { return System.Drawing.Drawing2D.LinearGradientMode.Horizontal; } }
		public virtual bool ShouldAutoPlaceChildShapes { get { return false; } }
		public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup) { }

		/// <summary>A shape whose subject is gone after a load: it is deleted, with a warning in the result.</summary>
		public virtual void OnOrphaned(SerializationResult serializationResult)
		{
			SerializationUtilities.AddMessage(serializationResult, null, SerializationMessageKind.Warning, GetDomainClass().Name + " " + Id + " shows no element and is removed.", 0, 0);
			Delete();
		}
	}

	public abstract partial class NodeShape
	{
		public virtual ShapeGeometry ShapeGeometry { get { return ShapeGeometries.Rectangle; } }
		public virtual BoundsRules BoundsRules { get { return null; } }
	}

	/// <summary>A shape drawn as one image.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c20")]
	public abstract class ImageShape : NodeShape
	{
		protected ImageShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		protected virtual Image Image { get { return null; } }
	}

	/// <summary>A lane of a diagram with swimlanes: the shapes of its subject's embedded elements are its nested child shapes.</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c21")]
	public abstract class SwimlaneShape : NodeShape
	{
		protected SwimlaneShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
		/// <summary>True when a drop or connection on the lane goes to the diagram instead.</summary>
		public virtual bool ForwardDragDropToParent { get { return true; } }
	}

	public interface IShapeIterator { void OnShape(ShapeElement shape); }

	/// <summary>The diagram's merge of existing elements into a target (a paste or a drop).</summary>
	public sealed class ElementOperations
	{
		public bool CanMergeElementGroupPrototype(ModelElement targetElement, ElementGroupPrototype elementGroupPrototype) { return targetElement.CanMergeElementGroupPrototype(elementGroupPrototype); }

		/// <summary>Relates each root of the group to the target through its MergeRelate; roots without a name get a unique one.</summary>
		public void MergeElementGroup(ModelElement targetElement, ElementGroup elementGroup) { targetElement.MergeTarget.MergeGroup(elementGroup); }
	}

	public abstract partial class Diagram
	{
		private readonly ElementOperations elementOperations = new ElementOperations();
		public ElementOperations ElementOperations { get { return elementOperations; } }
		public virtual ICollection TargetToolboxItemFilterAttributes { get { return new System.ComponentModel.ToolboxItemFilterAttribute[0]; } }
		public virtual bool HasSwimlanes { get { return false; } }
		public virtual IEnumerable<DomainClassInfo> CreatableSwimLaneSubjects { get { return Enumerable.Empty<DomainClassInfo>(); } }

		protected virtual void Dispose(bool disposing) { }

		/// <summary>The diagram's shapes and the shapes in its swimlanes.</summary>
		private IEnumerable<ShapeElement> ShapesOnDiagram()
		{
			foreach (ShapeElement shape in NestedChildShapes.ToList())
			{
				yield return shape;
				if (shape is SwimlaneShape || HoldsPorts(shape)) foreach (ShapeElement child in shape.NestedChildShapes.ToList()) yield return child;
			}
		}

		public override void IterateShapes(IShapeIterator iterator) { foreach (ShapeElement shape in ShapesOnDiagram().ToList()) iterator.OnShape(shape); }

		/// <summary>A shape is orphaned when it shows no element (or a deleted one).</summary>
		public bool IsOrphaned(ShapeElement shape) { return shape.ModelElement == null || shape.ModelElement.IsDeleted; }

		/// <summary>The deepest node shape at the point (the diagram when none).</summary>
		public bool DoHitTest(PointD point, DiagramHitTestInfo hitTestInfo)
		{
			ShapeElement hit = this;
			foreach (NodeShape shape in ShapesOnDiagram().OfType<NodeShape>())
			{
				RectangleD b = shape.AbsoluteBounds;
				if (point.X >= b.X && point.X <= b.X + b.Width && point.Y >= b.Y && point.Y <= b.Y + b.Height) hit = shape;
			}
			hitTestInfo.HitDiagramItem = new DiagramItem(hit);
			return hit != this;
		}

		/// <summary>Shapes for the embedded elements of the parent's subject, then for those of each swimlane's subject.</summary>
		private void FixUpEmbedded(ShapeElement parent, ModelElement subject)
		{
			foreach (ElementLink link in subject.links.Where(l => l.Relationship.IsEmbedding && l.players[0] == subject).ToList()) FixUpChild(parent, link.players[1], true);
			if (parent != this) return;
			foreach (SwimlaneShape lane in NestedChildShapes.OfType<SwimlaneShape>().Where(l => l.ModelElement != null).ToList()) FixUpEmbedded(lane, lane.ModelElement);
			foreach (NodeShape shape in NestedChildShapes.Where(HoldsPorts).ToList()) FixUpEmbedded(shape, shape.ModelElement);
		}

		/// <summary>
		/// A connector read from a diagram file names only its two end shapes: it shows the link between their elements, in that order,
		/// that has no connector here yet and for which CreateChildShape makes a connector of the same class.
		/// </summary>
		private void BindConnector(BinaryLinkShape connector)
		{
			ModelElement from = connector.FromShape == null ? null : connector.FromShape.ModelElement, to = connector.ToShape == null ? null : connector.ToShape.ModelElement;
			if (from == null || to == null) return;
			foreach (ElementLink link in from.links.Where(l => l.players[0] == from && l.players[1] == to).ToList())
			{
				if (PresentationViewsSubject.GetPresentation(link).OfType<ShapeElement>().Any(s => s.Diagram == this)) continue;
				ShapeElement probe = null;
				Store.Quietly(() => { probe = CreateChildShape(link); if (probe != null) probe.Remove(); });
				if (probe != null && probe.GetType() == connector.GetType()) { connector.ModelElement = link; return; }
			}
		}

		/// <summary>
		/// Where a new node shape goes: a swimlane to the right of the last one, wherever it was dropped; a shape in a swimlane below the
		/// lane's last child; another shape on the diagram on the first spot of a grid that no shape covers (below the lanes of a diagram
		/// with swimlanes).
		/// </summary>
		private static RectangleD NextPlace(ShapeElement parent, NodeShape node)
		{
			SizeD size = node.Size.Width > 0 ? node.Size : node.DefaultSize;
			int n = parent.NestedChildShapes.OfType<NodeShape>().Count(s => (s is SwimlaneShape) == (node is SwimlaneShape));
			if (HoldsPorts(parent)) return PortPlace((NodeShape)parent, size, n);
			if (node is SwimlaneShape)
				return new RectangleD(new PointD(parent.NestedChildShapes.OfType<SwimlaneShape>().Select(l => l.AbsoluteBounds.Right).DefaultIfEmpty(0.5).Max(), 0.5), size.Width > 0 ? size : new SizeD(3.0, 8.0));
			NodeShape drop = node.ModelElement.DroppedOn as NodeShape;
			if (drop != null && drop != parent && !(drop is Diagram)) return DropPlace(drop, size);
			NodeShape lane = parent as SwimlaneShape;
			if (lane != null)
				return new RectangleD(new PointD(lane.AbsoluteBounds.X + 0.5, lane.AbsoluteBounds.Y + 0.5 + 0.75 * n), size);
			double top = parent is Diagram && ((Diagram)parent).HasSwimlanes ? 9.0 : 0.5; // below the lanes
			List<RectangleD> taken = parent.Diagram.ShapesOnDiagram().OfType<NodeShape>().Where(s => s != node).Select(s => s.AbsoluteBounds).ToList();
			for (int k = 0; ; k++)
			{
				RectangleD spot = new RectangleD(new PointD(0.5 + 2.5 * (k % 4), top + 2.5 * (k / 4)), size);
				if (!taken.Any(b => b.Left < spot.Right && spot.Left < b.Right && b.Top < spot.Bottom && spot.Top < b.Bottom)) return spot;
			}
		}
	}

	#region Connect action pieces
	public class DiagramEventArgs : EventArgs { }

	public abstract partial class MouseAction
	{
		public delegate void MouseActionDeactivatedEventHandler(object sender, DiagramEventArgs e);
		public event MouseActionDeactivatedEventHandler MouseActionDeactivated;

		/// <summary>Ends the action once its gesture is done; whoever listens is told.</summary>
		internal void Deactivate() { if (MouseActionDeactivated != null) MouseActionDeactivated(this, new DiagramEventArgs()); }
	}

	public partial class ConnectAction
	{
		/// <summary>The shape the drag started on; the host's connect is a single call, so there is none while it is asked.</summary>
		public ShapeElement MouseDownHitShape { get { return null; } }
		public virtual System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition) { return currentCursor; }
	}

	public abstract partial class ConnectionType
	{
		public virtual bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return true; }
	}

	public sealed class DiagramItem
	{
		public DiagramItem(ShapeElement shape) { Shape = shape; }
		public ShapeElement Shape { get; private set; }
	}

	public class DiagramHitTestInfo
	{
		public DiagramHitTestInfo(DiagramClientView view) { }
		public DiagramItem HitDiagramItem { get; internal set; }
	}

	/// <summary>The toolbox of the view: it is told when a tool has been used.</summary>
	public sealed class DiagramToolbox
	{
		public void SelectedToolboxItemUsed() { }
	}

	public partial class DiagramView
	{
		private readonly DiagramToolbox toolbox = new DiagramToolbox();
		public DiagramToolbox Toolbox { get { return toolbox; } }
	}
	#endregion

	#region Styles, fields and decorators (data only)
	public sealed partial class StyleSetResourceId
	{
		public StyleSetResourceId(string prefix, string name) : this(prefix + name) { }
	}

	public static partial class DiagramBrushes
	{
		public static readonly StyleSetResourceId SwimlaneHeaderBackground = new StyleSetResourceId("SwimlaneHeaderBackground");
	}

	public static class DiagramFonts
	{
		public static readonly StyleSetResourceId ShapeText = new StyleSetResourceId("ShapeText");
	}

	public partial class FontSettings
	{
		public FontStyle Style { get; set; }
		public float Size { get; set; }
	}

	public partial class StyleSet
	{
		public void AddFont(StyleSetResourceId newId, StyleSetResourceId baseFontId, FontSettings settings) { }
	}

	public partial class TextField
	{
		public StyleSetResourceId DefaultFontId { get; set; }
	}

	public class ImageField : ShapeField
	{
		public ImageField(string name) : base(name) { }
		public Image DefaultImage { get; set; }
	}

	public sealed partial class AssociatedPropertyInfo
	{
		private readonly List<string> filteringValues = new List<string>();
		/// <summary>The property values for which a decorator bound by AssociateVisibilityWith shows.</summary>
		public IList<string> FilteringValues { get { return filteringValues; } }
	}

	public abstract partial class Decorator
	{
		/// <summary>Null, or the property and values that make the decorator visible.</summary>
		public AssociatedPropertyInfo VisibilityProperty { get; private set; }
		public void AssociateVisibilityWith(Store store, AssociatedPropertyInfo propertyInfo) { VisibilityProperty = propertyInfo; }

		/// <summary>Whether the decorator shows on the shape: always, or when its subject's property has one of the filtering values.</summary>
		public bool IsVisible(ShapeElement shape)
		{
			if (VisibilityProperty == null) return true;
			if (shape.ModelElement == null) return false;
			object value = shape.Store.DomainDataDirectory.GetDomainProperty(VisibilityProperty.PropertyId).GetValue(shape.ModelElement);
			return VisibilityProperty.FilteringValues.Contains(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
		}

		public ShapeElement GetHostShape(ShapeElement parentShape) { return parentShape; }
		public void RepositionHostShape(ShapeElement hostShape) { }
	}

	public sealed partial class LinkDecorator
	{
		public static readonly LinkDecorator DecoratorEmptyArrow = new LinkDecorator("EmptyArrow");
	}
	#endregion
}
