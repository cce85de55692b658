namespace dorbevo.Modelling.ActivityDiagram
{
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Class to create connections.
	/// </summary>
	internal class FlowConnectAction : ConnectAction
	{
		/// <summary>
		/// Built on first use and then reused for every source and target pair.
		/// </summary>
		private ConnectionType[] connectionTypes;
		
		/// <summary>
		/// Constructs a new FlowConnectAction for the given Diagram.
		/// </summary>
		/// <param name="diagram">Diagram the action works on.</param>
		public FlowConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}
		
		/// <summary>
		/// Shows a "no" cursor when the shape under the mouse cannot be the source of a connection.
		/// </summary>
		/// <param name="currentCursor">Cursor currently shown.</param>
		/// <param name="diagramClientView">View the mouse is over.</param>
		/// <param name="mousePosition">Mouse position in world coordinates.</param>
		/// <returns>Cursor to show.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Feedback is given only while hovering before a drag starts. When the cursor is
			// already No, the hit test is skipped.
			if (this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitTestInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitTestInfo);
				ShapeElement shape = hitTestInfo.HitDiagramItem.Shape;
				
				// With a null target, CanCreateConnection tests only whether the hovered element
				// can be a source.
				ConnectionType connectionType = GetConnectionTypes(shape, null)[0];
				string warningString = string.Empty;
				// The warning text is collected but not shown; only the cursor changes.
				if (!connectionType.CanCreateConnection(shape, null, ref warningString))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		
		/// <summary>
		/// Returns the connection types supported by this action.
		/// </summary>
		/// <param name="sourceShapeElement">Source shape of the connection.</param>
		/// <param name="targetShapeElement">Target shape of the connection.</param>
		/// <returns>Supported connection types.</returns>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The returned array does not depend on the shapes passed in, so the first entry is
			// always a FlowConnectionType.
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] { new FlowConnectionType() };
			}
			return this.connectionTypes;
		}
			
		#region Connection Types
		/// <summary>
		/// Base class for all connection types.
		/// </summary>
		private class FlowConnectionTypeBase : ConnectionType
		{
			protected FlowConnectionTypeBase()
			{
			}
			
			/// <summary>
			/// To support dragging over we must remove any shapes that pass through. 
			/// </summary>
			/// <param name="shape">Shape being dragged over.</param>
			/// <returns>Shape that is considered be under the cursor.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// Compartments and swimlanes that forward drag and drop are not connection ends
				// themselves; their parent shape stands in for them.
				if (shape is Compartment)
				{
					// If the mouse is over the compartment, return the diagram item (compartment's parent).
					return shape.ParentShape;
				}
				
				SwimlaneShape swimlaneShape = shape as SwimlaneShape;
				if (swimlaneShape != null && swimlaneShape.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				
				return shape;
			}
			
			/// <summary>
			/// Public method to customize whether a connection is allowed.
			/// </summary>
			/// <param name="sourceShapeElement">Source shape to connect.</param>
			/// <param name="targetShapeElement">Target shape to connect.</param>
			/// <param name="connectionWarning">Warning message if connection cannot be made.</param>
			/// <returns>True if connection is allowed.</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null)
				{
					throw new System.ArgumentNullException("sourceShapeElement");
				}
				
				// Adjust for any drop down shapes and compartments.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				
				// If the fallback below uses the shape itself, it is not one of the element types
				// in the builder tables, so the check returns false for it.
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					// If there is not a model element just use the source shape, e.g. UserControlShape, CustomShape.
					source = sourceShapeElement;
				}
			
				// A missing target is valid here and returns the source-only answer that GetCursor
				// relies on.
				if (targetShapeElement == null)
				{
					// If no target shape, just check the source.
					return FlowBuilder.CanAcceptSource(source);
				}

				// The target is normalized the same way as the source, so dropping onto a
				// compartment connects to its parent element.
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					// If there is not a model element just use the target shape, e.g. UserControlShape, CustomShape.
					target = targetShapeElement;
				}
					
				return FlowBuilder.CanAcceptSourceAndTarget(source, target);
			}
			
			/// <summary>
			/// Public method to customize whether a connection is allowed.
			/// </summary>
			/// <param name="sourceShapeElement">Source shape to connect.</param>
			/// <param name="targetShapeElement">Target shape to connect.</param>
			/// <returns>True if connection is allowed.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// This method is called after a call to CanCreateConnection.
				// Only called if CanCreateConnection returns true, so there is no need to perform additional validation.
				return true;
			}
			
			/// <summary>
			/// Create the connection between the source and target; this assumes that CanCreateConnection has returned true.
			/// </summary>
			/// <param name="sourceShapeElement">Source shape to connect.</param>
			/// <param name="targetShapeElement">Target shape to connect.</param>
			/// <param name="paintFeedbackArgs">A class that contains event data that is associated with the PaintFeedback event.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				// Both ends are required at creation, unlike in CanCreateConnection.
				if (sourceShapeElement == null)
				{
					throw new System.ArgumentNullException("sourceShapeElement");
				}
					
				if (targetShapeElement == null)
				{
					throw new System.ArgumentNullException("targetShapeElement");
				}
			
				// Adjust for any drop down shapes or compartments.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
			
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					// If there is not a model element just use the source shape, e.g. UserControlShape, CustomShape.
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					// If there is not a model element just use the target shape, e.g. UserControlShape, CustomShape.
					target = targetShapeElement;
				}

				// The created link is not returned. Connect throws if the pair was rejected or a
				// link between the same ends already exists.
				FlowBuilder.Connect(source, target);
			}
			
		}
		
		/// <summary>
		/// Connection type between Synchronization, ObjectInState, StartPoint, Task, MergeBranch, EndPoint.
		/// </summary>
		private class FlowConnectionType : FlowConnectionTypeBase
		{
			/// <summary>
			/// All behaviour comes from FlowConnectionTypeBase. The link kind, Flow or ObjectFlow,
			/// is chosen by FlowBuilder from the element types.
			/// </summary>
			public FlowConnectionType()
			{	
			}
		}
		#endregion
	}
}
