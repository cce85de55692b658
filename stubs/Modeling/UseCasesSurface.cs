// Stand-in for more of the modelling SDK, written from the callers in the use-case designer (006): a node shape's connection points
// (the points where connectors may meet its outline, made when a connector is connected to it, kept as plain data: nothing routes
// lines here) and the centre of a rectangle.
// Added for 006 in the files they belong to: the routing style VGRSStraight and the decorator position OuterBottomCenter
// (Diagrams.cs), the ellipse geometry (Shapes.cs), and a link built from role assignments passed one by one (Elements.cs).
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public abstract partial class NodeShape
	{
		private readonly List<PointD> connectionPoints = new List<PointD>();

		/// <summary>Whether connectors meet the shape at its own points (EnsureConnectionPoints) instead of anywhere on its outline.</summary>
		public virtual bool HasConnectionPoints { get { return false; } }

		/// <summary>Called before a connector is attached to the shape; a shape with its own points creates them here.</summary>
		public virtual void EnsureConnectionPoints(LinkShape link) { }

		/// <summary>The shape's connection points, absolute, in the order they were created.</summary>
		public IList<PointD> ConnectionPoints { get { return connectionPoints; } }

		public void CreateConnectionPoint(PointD point) { connectionPoints.Add(point); }
	}

	public abstract partial class BinaryLinkShape
	{
		/// <summary>An end shape with connection points of its own makes them before the connector meets it.</summary>
		private void EnsureConnectionPoints(params NodeShape[] ends)
		{
			foreach (NodeShape end in ends)
			{
				if (end != null && end.HasConnectionPoints) end.EnsureConnectionPoints(this);
			}
		}
	}

	public partial struct RectangleD
	{
		public PointD Center { get { return new PointD(X + Width / 2, Y + Height / 2); } }
	}
}
