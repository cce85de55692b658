namespace dorbevo.Modelling.ActivityDiagram
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// The connect action of the comment link tool: from a comment box to a flow element's shape,
	/// through CommentReferencesSubjectsBuilder.
	/// </summary>
	internal class CommentSubjectsConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public CommentSubjectsConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] { new CommentSubjectsConnectionType() };
			}
			return this.connectionTypes;
		}

		#region Connection Types
		private class CommentSubjectsConnectionType : ConnectionType
		{
			/// <summary>
			/// The element a shape shows, or the shape itself when it shows none.
			/// </summary>
			private static ModelElement ElementOf(ShapeElement shape)
			{
				return shape.ModelElement ?? shape;
			}

			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null)
				{
					throw new System.ArgumentNullException("sourceShapeElement");
				}
				// Without a target only the source is checked.
				if (targetShapeElement == null)
				{
					return CommentReferencesSubjectsBuilder.CanAcceptSource(ElementOf(sourceShapeElement));
				}
				return CommentReferencesSubjectsBuilder.CanAcceptSourceAndTarget(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
			}

			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
				{
					throw new System.ArgumentNullException("sourceShapeElement");
				}
				if (targetShapeElement == null)
				{
					throw new System.ArgumentNullException("targetShapeElement");
				}
				CommentReferencesSubjectsBuilder.Connect(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
			}
		}
		#endregion
	}
}
