using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	// The connect actions of the diagram's connector tools. dratenixDiagram.OnViewMouseEnter picks one
	// by the selected toolbox item's filter string; on mouse-up the connect tool asks the action's
	// connection type CanCreateConnection and then calls CreateConnection on the two shapes, which
	// hands the shapes' model elements to the matching Connect* builder (ConnectionBuilders.cs).

	#region dratenixConnectionTypeBase class
	/// <summary>
	/// What the four connection types share: shapes are mapped to their model elements (a compartment
	/// to its class shape first) and judged and connected by one builder.
	/// </summary>
	internal abstract class dratenixConnectionTypeBase : ConnectionType
	{
		protected abstract bool CanAcceptSource(ModelElement candidate);
		protected abstract bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget);
		protected abstract ElementLink Connect(ModelElement source, ModelElement target);

		/// <summary>
		/// With no target yet (mouse-down) only the source is judged; then the pair.
		/// </summary>
		public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			if (sourceShapeElement == null)
			{
				throw new ArgumentNullException("sourceShapeElement");
			}
			ModelElement source = ElementOf(sourceShapeElement);
			if (targetShapeElement == null)
			{
				return CanAcceptSource(source);
			}
			return CanAcceptSourceAndTarget(source, ElementOf(targetShapeElement));
		}

		public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
			if (sourceShapeElement == null)
			{
				throw new ArgumentNullException("sourceShapeElement");
			}
			if (targetShapeElement == null)
			{
				throw new ArgumentNullException("targetShapeElement");
			}
			Connect(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
		}

		/// <summary>
		/// A compartment counts as the shape that holds it; a shape without a model element is tested
		/// as itself, and so refused by every builder.
		/// </summary>
		private static ModelElement ElementOf(ShapeElement shape)
		{
			if (shape is Compartment && shape.ParentShape != null)
			{
				shape = shape.ParentShape;
			}
			return shape.ModelElement ?? shape;
		}
	}
	#endregion

	#region AssociationConnectAction
	/// <summary>
	/// ConnectAction of the Association tool: PersistentObject to PersistentObject.
	/// </summary>
	internal class AssociationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public AssociationConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes ?? (this.connectionTypes = new ConnectionType[] { new AssociationConnectionType() });
		}

		private class AssociationConnectionType : dratenixConnectionTypeBase
		{
			protected override bool CanAcceptSource(ModelElement candidate) { return ConnectAssociation.CanAcceptSource(candidate); }
			protected override bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget) { return ConnectAssociation.CanAcceptSourceAndTarget(candidateSource, candidateTarget); }
			protected override ElementLink Connect(ModelElement source, ModelElement target) { return ConnectAssociation.Connect(source, target); }
		}
	}
	#endregion

	#region ContainmentConnectAction
	/// <summary>
	/// ConnectAction of the Containment tool: PersistentObject or PersistentRootObject to PersistentObject.
	/// </summary>
	internal class ContainmentConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public ContainmentConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes ?? (this.connectionTypes = new ConnectionType[] { new ContainmentConnectionType() });
		}

		private class ContainmentConnectionType : dratenixConnectionTypeBase
		{
			protected override bool CanAcceptSource(ModelElement candidate) { return ConnectContainment.CanAcceptSource(candidate); }
			protected override bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget) { return ConnectContainment.CanAcceptSourceAndTarget(candidateSource, candidateTarget); }
			protected override ElementLink Connect(ModelElement source, ModelElement target) { return ConnectContainment.Connect(source, target); }
		}
	}
	#endregion

	#region GeneralizationConnectAction
	/// <summary>
	/// ConnectAction of the Generalization tool: from the superclass to the subclass.
	/// </summary>
	internal class GeneralizationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public GeneralizationConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes ?? (this.connectionTypes = new ConnectionType[] { new GeneralizationConnectionType() });
		}

		private class GeneralizationConnectionType : dratenixConnectionTypeBase
		{
			protected override bool CanAcceptSource(ModelElement candidate) { return ConnectGeneralization.CanAcceptSource(candidate); }
			protected override bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget) { return ConnectGeneralization.CanAcceptSourceAndTarget(candidateSource, candidateTarget); }
			protected override ElementLink Connect(ModelElement source, ModelElement target) { return ConnectGeneralization.Connect(source, target); }
		}
	}
	#endregion

	#region CommentLinkConnectAction
	/// <summary>
	/// ConnectAction of the comment link tool: Comment to PersistentObject or PersistentRootObject.
	/// </summary>
	internal class CommentLinkConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public CommentLinkConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes ?? (this.connectionTypes = new ConnectionType[] { new CommentLinkConnectionType() });
		}

		private class CommentLinkConnectionType : dratenixConnectionTypeBase
		{
			protected override bool CanAcceptSource(ModelElement candidate) { return ConnectCommentsReferenceTypes.CanAcceptSource(candidate); }
			protected override bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget) { return ConnectCommentsReferenceTypes.CanAcceptSourceAndTarget(candidateSource, candidateTarget); }
			protected override ElementLink Connect(ModelElement source, ModelElement target) { return ConnectCommentsReferenceTypes.Connect(source, target); }
		}
	}
	#endregion
}
