/*
 * Abstract base for ports, which are commentable, named elements owned by a Component and joined
 * to other ports. Each property reads or writes links through the store by domain role Id, so the
 * Component's Ports and a port's Component view the same ComponentHasPorts links from opposite
 * ends. InPort and OutPort derive from it.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// ComponentPort domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("76faa263-6f82-4e0d-9de4-dd2ad09e5522")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentPort.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentPort.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public abstract class ComponentPort : global::dorbevo.Modelling.Components.Commentable
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ComponentPort domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x76faa263, 0x6f82, 0x4e0d, 0x9d, 0xe4, 0xdd, 0x2a, 0xd0, 0x9e, 0x55, 0x22);

		/// <summary>
		/// Creates a ComponentPort instance in the given Partition.
		/// </summary>
		/// <param name="partition">The Partition in which the element is to be created.</param>
		/// <param name="propertyAssignments">Property assignments. Keys are either PropertyInfo objects, or strings (property names), and values are the values to be set.</param>
		protected ComponentPort(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties

		#region Connection link: ComponentPort(Source) <-> ComponentPort(Target)

		/// <summary>
		/// Ports this port points to, taken from Connection links where this element plays the
		/// Source role.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> Targets
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Each get builds a new collection over the store's links, so two reads agree only
				// through the store.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>(this, global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId);
			}
		}

		/// <summary>
		/// The reverse view of Targets: ports whose Connection links name this element in the
		/// Target role.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> Sources
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>(this, global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId);
			}
		}
		#endregion

		#region ComponentHasPorts link: Component(Component) <-> ComponentPort(Port)

		/// <summary>
		/// The owning Component, resolved through this port's Port role in ComponentHasPorts.
		/// </summary>
		public virtual global::dorbevo.Modelling.Components.Component Component
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The as cast yields null both when no owner is linked and when the linked element
				// is not a Component.
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId) as global::dorbevo.Modelling.Components.Component;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes the owner link from the port's side; Component.MergeRelate reaches the
				// same link by adding to Ports.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, value);
			}
		}
		#endregion
		#endregion
}
#pragma warning restore 1591
}
