using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.StateDiagrams
{
	#region FlowConnectAction class
	internal class FlowConnectAction : ConnectAction
	{
		#region Constructor, ConnectMouseAction implementation
		public FlowConnectAction(Diagram diagram) : base(diagram, true){}
		#endregion // Constructor, ConnectMouseAction implementation
		#region ConnectAction Specific code
		private ConnectionType[] connectionTypes;
		public override System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Skipped once the cursor already shows No, so the hit test and source check are not
			// repeated on every move over the same refused spot.
			if(MouseDownHitShape == null && currentCursor != System.Windows.Forms.Cursors.No)
			{
				// Ensure we haven't captured invalid connection
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				// The hit test is run only while no drag is in progress; if it lands on empty
				// diagram space the hit shape is the diagram itself, which then goes through the
				// same source check.
				ShapeElement sourceShape = hitInfo.HitDiagramItem.Shape;
				// Both actions register exactly one connection type, so index zero is the only
				// type to ask; a null target means the question is about starting a link.
				ConnectionType connectionType = this.GetConnectionTypes(sourceShape, null)[0];
				String connectionWarning = String.Empty;
				if(connectionType.CanCreateConnection(sourceShape, null, ref connectionWarning) == false)
				{
					// Showing No over an invalid starting point stops the user from beginning a
					// drag that CanCreateConnection would refuse anyway.
					return System.Windows.Forms.Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is built on first request and reused, so the same connection type instance
			// serves every cursor check and every drag.
			if(this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] {
						new FlowConnectionType(),
					};
			}
			return this.connectionTypes;
		}
		private class FlowConnectionTypeBase : ConnectionType
		{
			protected FlowConnectionTypeBase()
			{
			}
			/// <summary>
			/// Compartments, and swimlanes that forward drag and drop, are treated as their parent
			/// shape, so links attach to the owning item rather than to the inner shape the mouse
			/// hit.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// If the element lives on a Compartment or a SwimLane, use the
				// parent shape as our target
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else if (shape is SwimlaneShape && (shape as SwimlaneShape).ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref String connectionWarning)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				// This method is called in two different contexts.

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape with no model element stands for itself, so the builder still receives a
				// non-null element; in that case it is the shape that is checked and connected.
				var sourceElement = sourceShapeElement.ModelElement ?? sourceShapeElement;
				// A null target means the mouse is still over the source; a non-null target means
				// the drag is ending and the pair as a whole must be valid.
				if (targetShapeElement == null)
				{
					// Asking questions on whether to start a connection based on the source shape/element
					return FlowBuilder.CanAcceptSource(sourceElement);
				}
				else
				{
					// Asking questions about whether to complete a connection based on whether it is valid or not.
					// Use the same filter as before and ensure that target element is the correct type
					targetShapeElement = RemovePassThroughShapes(targetShapeElement);
					var targetElement = targetShapeElement.ModelElement ?? targetShapeElement;
					return FlowBuilder.CanAcceptSourceAndTarget(sourceElement, targetElement);
				}
			}
			/// <summary>
			/// Always true, so the final decision rests on CanCreateConnection and on the builder
			/// that is called there.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if(sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				if(targetShapeElement == null)
				{
					throw new ArgumentNullException("targetShapeElement");
				}
				// If the element lives on a Compartment or a SwimLane, use the
				// parent shape as our target
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement sourceElement = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement targetElement = targetShapeElement.ModelElement ?? targetShapeElement;
				
				// Perform connection
				FlowBuilder.Connect(sourceElement, targetElement);
			}
		}
		private class FlowConnectionType : FlowConnectionTypeBase
		{
			public FlowConnectionType() : base()
			{
			}
		}
		#endregion // ConnectAction Specific code
	}
	#endregion // FlowConnectAction class
	#region CommentSubjectsConnectAction class
	internal class CommentSubjectsConnectAction : ConnectAction
	{
		#region Constructor, ConnectMouseAction implementation
		public CommentSubjectsConnectAction(Diagram diagram) : base(diagram, true){}
		#endregion // Constructor, ConnectMouseAction implementation
		#region ConnectAction Specific code
		private ConnectionType[] connectionTypes;
		public override System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Same rule as for flows: check the start point only before a drag begins, and only if
			// it is not already refused.
			if(MouseDownHitShape == null && currentCursor != System.Windows.Forms.Cursors.No)
			{
				// Ensure we haven't captured invalid connection
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement sourceShape = hitInfo.HitDiagramItem.Shape;
				// Only one comment connection type is registered, so index zero is the only one
				// there is.
				ConnectionType connectionType = this.GetConnectionTypes(sourceShape, null)[0];
				String connectionWarning = String.Empty;
				if(connectionType.CanCreateConnection(sourceShape, null, ref connectionWarning) == false)
				{
					return System.Windows.Forms.Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if(this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] {
						new CommentSubjectsConnectionType(),
					};
			}
			return this.connectionTypes;
		}
		private class CommentSubjectsConnectionTypeBase : ConnectionType
		{
			protected CommentSubjectsConnectionTypeBase()
			{
			}
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// If the element lives on a Compartment or a SwimLane, use the
				// parent shape as our target
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else if (shape is SwimlaneShape && (shape as SwimlaneShape).ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref String connectionWarning)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				// This method is called in two different contexts.

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				var sourceElement = sourceShapeElement.ModelElement ?? sourceShapeElement;
				if (targetShapeElement == null)
				{
					// Asking questions on whether to start a connection based on the source shape/element
					return CommentReferencesSubjectsBuilder.CanAcceptSource(sourceElement);
				}
				else
				{
					// Asking questions about whether to complete a connection based on whether it is valid or not.
					// Use the same filter as before and ensure that target element is the correct type
					targetShapeElement = RemovePassThroughShapes(targetShapeElement);
					var targetElement = targetShapeElement.ModelElement ?? targetShapeElement;
					return CommentReferencesSubjectsBuilder.CanAcceptSourceAndTarget(sourceElement, targetElement);
				}
			}
			/// <summary>
			/// Always true; CommentReferencesSubjectsBuilder alone decides through
			/// CanCreateConnection.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if(sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				if(targetShapeElement == null)
				{
					throw new ArgumentNullException("targetShapeElement");
				}
				// If the element lives on a Compartment or a SwimLane, use the
				// parent shape as our target
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement sourceElement = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement targetElement = targetShapeElement.ModelElement ?? targetShapeElement;
				
				// Perform connection
				CommentReferencesSubjectsBuilder.Connect(sourceElement, targetElement);
			}
		}
		private class CommentSubjectsConnectionType : CommentSubjectsConnectionTypeBase
		{
			public CommentSubjectsConnectionType() : base()
			{
			}
		}
		#endregion // ConnectAction Specific code
	}
	#endregion // CommentSubjectsConnectAction class
}
