#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// OutPort domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a5e140fc-a43d-4aac-9bd6-ec7511ca00ad")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.OutPort.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.OutPort.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class OutPort : global::dorbevo.Modelling.Components.ComponentPort
	{
		#region Constructor, domain class Id

		/// <summary>
		/// OutPort domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xa5e140fc, 0xa43d, 0x4aac, 0x9b, 0xd6, 0xec, 0x75, 0x11, 0xca, 0x00, 0xad);

		/// <summary>
		/// Creates a OutPort instance in the given Partition.
		/// </summary>
		/// <param name="store">The Store in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public OutPort(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a OutPort instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public OutPort(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
}
#pragma warning restore 1591
}
