// Stand-in for more of the modelling SDK, written from the callers in the components designer (004): ports (shapes on the edge of
// their parent shape, which they follow), the place of a shape dropped on another, z-order and bounding box (kept, not painted),
// rectangle arithmetic and its text form, text anchoring (taken, not kept), the diagram's grid and port support, a transaction's context for
// rules, moves in a linked collection by element, and the namespace of the SDK's extension points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public partial class TransactionManager
	{
		public bool InTransaction { get { return CurrentTransaction != null; } }
	}

	public partial class Transaction
	{
		private readonly TransactionContext context = new TransactionContext();
		/// <summary>What rules keep for the length of this transaction.</summary>
		public TransactionContext Context { get { return context; } }
	}

	public sealed class TransactionContext
	{
		private readonly Dictionary<object, object> contextInfo = new Dictionary<object, object>();
		public Dictionary<object, object> ContextInfo { get { return contextInfo; } }
	}

	public abstract partial class ModelElement
	{
		/// <summary>The shape a toolbox item was dropped on to make this element; its shape goes where the drop was.</summary>
		internal Diagrams.ShapeElement DroppedOn { get; set; }
	}

	public partial class LinkedElementCollection<T>
	{
		public int IndexOf(T item) { return this.ToList().IndexOf(item); }
		public void Move(T item, int newIndex) { Move(IndexOf(item), newIndex); }
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement
{
	/// <summary>The SDK's extension points are not rebuilt; the parts only name this namespace in their usings.</summary>
	internal static class NamespaceMarker { }
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>A small shape on the edge of its parent node shape (the shape of the element that embeds its subject).</summary>
	[DomainObjectId("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7c30")]
	public abstract class Port : NodeShape
	{
		protected Port(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}

	public abstract partial class ShapeElement
	{
		/// <summary>The shape's place in the painting order (kept, not painted).</summary>
		public double ZOrder { get; set; }
		/// <summary>The bounds of the shape with what it draws outside them (nothing here): a node shape's bounds.</summary>
		public RectangleD AbsoluteBoundingBox { get { NodeShape node = this as NodeShape; return node == null ? RectangleD.Empty : node.AbsoluteBounds; } }
	}

	public abstract partial class NodeShape
	{
		public PointD Location { get { return AbsoluteBounds.Location; } set { AbsoluteBounds = new RectangleD(value, Size); } }
	}

	public partial class TextField
	{
		public bool DefaultMultipleLine { get; set; }
	}

	/// <summary>Where a text field sits in its shape: anchors to the shape's edges (taken, not kept: nothing lays text out).</summary>
	public partial class AnchoringBehavior
	{
		public enum Edge { Left, Top, Right, Bottom }
		public void Clear() { }
		public void SetLeftAnchor(Edge edge, double offset) { }
		public void SetTopAnchor(Edge edge, double offset) { }
		public void SetRightAnchor(Edge edge, double offset) { }
		public void SetBottomAnchor(Edge edge, double offset) { }
	}

	public partial struct PointD
	{
		public static PointD Add(PointD point, SizeD size) { return new PointD(point.X + size.Width, point.Y + size.Height); }
	}

	/// <summary>Reads "X, Y, Width, Height" (invariant culture), as ToString writes it: DslHost's set of AbsoluteBounds goes through it.</summary>
	public sealed class RectangleDConverter : System.ComponentModel.TypeConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string); }
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			double[] v = ((string)value).Split(',').Select(x => double.Parse(x.Trim(), System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			if (v.Length != 4) throw new FormatException("'" + value + "' is not X, Y, Width, Height.");
			return new RectangleD(v[0], v[1], v[2], v[3]);
		}
	}

	[System.ComponentModel.TypeConverter(typeof(RectangleDConverter))]
	public partial struct RectangleD
	{
		public static readonly RectangleD Empty = new RectangleD();
		public double Left { get { return X; } }
		public double Top { get { return Y; } }
		public double Right { get { return X + Width; } }
		public double Bottom { get { return Y + Height; } }
		public bool Contains(RectangleD rect) { return Left <= rect.Left && rect.Right <= Right && Top <= rect.Top && rect.Bottom <= Bottom; }

		/// <summary>The overlap of the two; Empty when they do not overlap.</summary>
		public static RectangleD Intersect(RectangleD a, RectangleD b)
		{
			double left = Math.Max(a.Left, b.Left), top = Math.Max(a.Top, b.Top), right = Math.Min(a.Right, b.Right), bottom = Math.Min(a.Bottom, b.Bottom);
			return right < left || bottom < top ? Empty : new RectangleD(left, top, right - left, bottom - top);
		}

		public static RectangleD Union(RectangleD a, RectangleD b)
		{
			double left = Math.Min(a.Left, b.Left), top = Math.Min(a.Top, b.Top);
			return new RectangleD(left, top, Math.Max(a.Right, b.Right) - left, Math.Max(a.Bottom, b.Bottom) - top);
		}
	}

	public abstract partial class NodeShape
	{
		/// <summary>
		/// A node shape that moves or is resized takes the ports on its edge along (as the SDK moves relative child shapes): a port on
		/// the right or bottom edge follows that edge, any other the left or top one. An undo restores each on its own.
		/// </summary>
		internal void MovePorts(RectangleD oldBounds)
		{
			if (Store.quiet) return;
			RectangleD now = AbsoluteBounds;
			foreach (Port port in NestedChildShapes.OfType<Port>().ToList())
			{
				RectangleD p = port.AbsoluteBounds;
				double dx = p.X + p.Width / 2 >= oldBounds.Right - 1e-9 ? now.Right - oldBounds.Right : now.X - oldBounds.X;
				double dy = p.Y + p.Height / 2 >= oldBounds.Bottom - 1e-9 ? now.Bottom - oldBounds.Bottom : now.Y - oldBounds.Y;
				if (dx != 0 || dy != 0) port.Location = PointD.Add(port.Location, new SizeD(dx, dy));
			}
		}
	}

	public abstract partial class Diagram
	{
		/// <summary>Whether the shape holds the ports of its subject: a node shape (not a lane, not a port) on a diagram that supports ports.</summary>
		private static bool HoldsPorts(ShapeElement shape)
		{
			return shape is NodeShape && !(shape is Diagram || shape is SwimlaneShape || shape is Port) && shape.ModelElement != null && shape.Diagram != null && shape.Diagram.SupportsPorts;
		}

		/// <summary>A shape dropped on another one (that does not hold it) goes inside it, below the shapes already there.</summary>
		private static RectangleD DropPlace(NodeShape drop, SizeD size)
		{
			RectangleD b = drop.AbsoluteBounds;
			int inside = drop.Diagram.ShapesOnDiagram().OfType<NodeShape>().Count(s => s != drop && !(s is Port) && s.ModelElement != null && b.Contains(s.AbsoluteBounds));
			return new RectangleD(b.X + 0.1, b.Y + 0.3 + inside * (size.Height + 0.1), size.Width, size.Height);
		}

		/// <summary>The n-th port of a shape goes on its bottom edge, half outside, from the left.</summary>
		private static RectangleD PortPlace(NodeShape parent, SizeD size, int n)
		{
			RectangleD b = parent.AbsoluteBounds;
			return new RectangleD(b.X + 0.1 + n * (size.Width + 0.1), b.Bottom - size.Height / 2, size.Width, size.Height);
		}

		public virtual double DefaultGridSize { get { return 0.125; } }
		/// <summary>True when shapes of elements embedded in a shown element go onto that element's shape (as ports).</summary>
		public virtual bool SupportsPorts { get { return false; } }
	}
}
