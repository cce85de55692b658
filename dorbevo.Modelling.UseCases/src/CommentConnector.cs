#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// CommentConnector domain class: the dotted line from a comment box to the actor or use case
	/// it is about (the shape of a CommentSubjects link).
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("82b9018c-4369-4e29-acf1-e103d437c68b")]
	[global::System.CLSCompliant(true)]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// CommentConnector domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x82b9018c, 0x4369, 0x4e29, 0xac, 0xf1, 0xe1, 0x03, 0xd4, 0x37, 0xc6, 0x8b);

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor for partitioning.
		/// </summary>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Control routing style

		/// <summary>
		/// Shared by every comment connector; built on first access.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Gets the StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (CommentConnector.classStyleSet == null)
				{
					CommentConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return CommentConnector.classStyleSet;
			}
		}

		/// <summary>
		/// A dotted line, as the comment box's brown outline is the comment's own look.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
		}

		/// <summary>
		/// Gets the default routing style for this shape.
		/// </summary>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRSStraight;
			}
		}

		#endregion
	}
}
