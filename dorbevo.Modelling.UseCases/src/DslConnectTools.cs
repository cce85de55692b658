#pragma warning disable 1591

using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Windows.Forms;

namespace dorbevo.Modelling.UseCases
{
	#region AssociationConnectTool
	[GeneratedCode("DslDirectiveProcessor", "1.0.0.0")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	internal class AssociationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;
		public AssociationConnectAction(Diagram diagram) : base(diagram, true)
		{
		}
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD mousePosition)
		{
			if (MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				// Test the shape under the mouse for compatibility with the starting connector.
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement testTargetShape = hitInfo.HitDiagramItem.Shape;
				ConnectionType tool = GetConnectionTypes(testTargetShape, null)[0];
				string connectionWarning = string.Empty;
				if (!tool.CanCreateConnection(testTargetShape, null, ref connectionWarning))
				{
					// Note that the reason for failure may be a warning, in which case the connection is possible.
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes ?? (this.connectionTypes = new ConnectionType[]
			{
new AssociationConnectionType()
			});
		}
		#region AssociationConnectionType class

		private class AssociationConnectionTypeBase : Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType
		{
			protected AssociationConnectionTypeBase() : base()
			{
			}
			
			// Look through shape containment to find the actual shape used to hold the element
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if (swimlane != null && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}
				if (targetShapeElement == null)
				{
					return ConnectAssociation.CanAcceptSource(source);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				return ConnectAssociation.CanAcceptSourceAndTarget(source, target);
			}
			public override bool IsValidSourceAndTarget(global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement)
			{
				return true;
			}
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				ConnectAssociation.Connect(source, target);
			}
		}
		private class AssociationConnectionType : AssociationConnectionTypeBase
		{
		}
		#endregion //AssociationConnectionType

	}
	#endregion //AssociationConnectTool

#region GeneralizationConnectTool
	[GeneratedCode("DslDirectiveProcessor", "1.0.0.0")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	internal class GeneralizationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;
		public GeneralizationConnectAction(Diagram diagram) : base(diagram, true)
		{
		}
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD mousePosition)
		{
			if (MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				// Test the shape under the mouse for compatibility with the starting connector.
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement testTargetShape = hitInfo.HitDiagramItem.Shape;
				ConnectionType tool = GetConnectionTypes(testTargetShape, null)[0];
				string connectionWarning = string.Empty;
				if (!tool.CanCreateConnection(testTargetShape, null, ref connectionWarning))
				{
					// Note that the reason for failure may be a warning, in which case the connection is possible.
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes ?? (this.connectionTypes = new ConnectionType[]
			{
new GeneralizationConnectionType()
			});
		}
		#region GeneralizationConnectionType class

		private class GeneralizationConnectionTypeBase : Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType
		{
			protected GeneralizationConnectionTypeBase() : base()
			{
			}
			
			// Look through shape containment to find the actual shape used to hold the element
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if (swimlane != null && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}
				if (targetShapeElement == null)
				{
					return ConnectGeneralization.CanAcceptSource(source);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				return ConnectGeneralization.CanAcceptSourceAndTarget(source, target);
			}
			public override bool IsValidSourceAndTarget(global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement)
			{
				return true;
			}
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				ConnectGeneralization.Connect(source, target);
			}
		}
		private class GeneralizationConnectionType : GeneralizationConnectionTypeBase
		{
		}
		#endregion //GeneralizationConnectionType

	}
	#endregion //GeneralizationConnectTool
}
#pragma warning restore 1591
