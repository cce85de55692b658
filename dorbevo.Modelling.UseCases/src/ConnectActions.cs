using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// A connect action whose one connection type leaves the rules to a connection builder
	/// (ConnectExtend, ConnectInclude, ConnectCommentSubjects): what AssociationConnectAction does
	/// for ConnectAssociation, except the cursor, with the builder's three methods passed in.
	/// </summary>
	internal abstract class BuilderConnectAction : ConnectAction
	{
		private readonly ConnectionType[] connectionTypes;

		protected BuilderConnectAction(Diagram diagram, Func<ModelElement, bool> canAcceptSource, Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget, Func<ModelElement, ModelElement, ElementLink> connect)
			: base(diagram, true)
		{
			this.connectionTypes = new ConnectionType[] { new BuilderConnectionType(canAcceptSource, canAcceptSourceAndTarget, connect) };
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes;
		}

		private class BuilderConnectionType : ConnectionType
		{
			private readonly Func<ModelElement, bool> canAcceptSource;
			private readonly Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget;
			private readonly Func<ModelElement, ModelElement, ElementLink> connect;

			public BuilderConnectionType(Func<ModelElement, bool> canAcceptSource, Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget, Func<ModelElement, ModelElement, ElementLink> connect)
			{
				this.canAcceptSource = canAcceptSource;
				this.canAcceptSourceAndTarget = canAcceptSourceAndTarget;
				this.connect = connect;
			}

			// A compartment, or a swimlane that forwards drag and drop, stands for its parent shape.
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				SwimlaneShape swimlane = shape as SwimlaneShape;
				return shape is Compartment || (swimlane != null && swimlane.ForwardDragDropToParent) ? shape.ParentShape : shape;
			}

			// The shape's element; a shape without one stands for itself (and no builder accepts it).
			private static ModelElement ElementOf(ShapeElement shape)
			{
				shape = RemovePassThroughShapes(shape);
				return shape.ModelElement ?? shape;
			}

			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				return targetShapeElement == null
					? this.canAcceptSource(ElementOf(sourceShapeElement))
					: this.canAcceptSourceAndTarget(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
			}

			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
				this.connect(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
			}
		}
	}

	/// <summary>
	/// Connects an extending use case to the use case it extends.
	/// </summary>
	internal class ExtendConnectAction : BuilderConnectAction
	{
		public ExtendConnectAction(Diagram diagram)
			: base(diagram, ConnectExtend.CanAcceptSource, ConnectExtend.CanAcceptSourceAndTarget, ConnectExtend.Connect)
		{
		}
	}

	/// <summary>
	/// Connects an including use case to the use case it includes.
	/// </summary>
	internal class IncludeConnectAction : BuilderConnectAction
	{
		public IncludeConnectAction(Diagram diagram)
			: base(diagram, ConnectInclude.CanAcceptSource, ConnectInclude.CanAcceptSourceAndTarget, ConnectInclude.Connect)
		{
		}
	}

	/// <summary>
	/// Connects a comment to the actor or use case it is about.
	/// </summary>
	internal class CommentSubjectsConnectAction : BuilderConnectAction
	{
		public CommentSubjectsConnectAction(Diagram diagram)
			: base(diagram, ConnectCommentSubjects.CanAcceptSource, ConnectCommentSubjects.CanAcceptSourceAndTarget, ConnectCommentSubjects.Connect)
		{
		}
	}
}
