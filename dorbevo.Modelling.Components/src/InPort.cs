#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// InPort domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b736a1a0-88f7-43ea-956c-ed8dc6fc2d76")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.InPort.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.InPort.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class InPort : global::dorbevo.Modelling.Components.ComponentPort
	{
		#region Constructor, domain class Id

		/// <summary>
		/// InPort domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xb736a1a0, 0x88f7, 0x43ea, 0x95, 0x6c, 0xed, 0x8d, 0xc6, 0xfc, 0x2d, 0x76);

		/// <summary>
		/// Creates a InPort instance in the given Partition.
		/// </summary>
		/// <param name="store">The Store in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public InPort(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a InPort instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		public InPort(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
}
#pragma warning restore 1591
}
