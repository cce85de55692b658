using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.Components
{
	#region ComponentModelHasComponents domain relationship
	
	/// <summary>
	/// DomainRelationship ComponentModelHasComponents.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("dc8cff04-a228-4f68-a4aa-7fdada06038d")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComponents.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComponents.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	public class ComponentModelHasComponents : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// ComponentModelHasComponents domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xdc8cff04, 0xa228, 0x4f68, 0xa4, 0xaa, 0x7f, 0xda, 0xda, 0x6, 0x3, 0x8d);
		/// <summary>
		/// ComponentModel domain role id.
		/// </summary>
		public static readonly System.Guid ComponentModelDomainRoleId = new System.Guid(0x3df38ff6, unchecked((short)0x49a9), 0x4d86, 0x92, 0x8c, 0x24, 0x46, 0xc3, 0x13, 0x59, 0x01);
		/// <summary>
		/// Component domain role id.
		/// </summary>
		public static readonly System.Guid ComponentDomainRoleId = new System.Guid(0x470a04d9, unchecked((short)0xcd50), 0x49ec, 0x97, 0xd8, 0xff, 0xf3, 0x81, 0x01, 0x25, 0x5c);
		/// <summary>
		/// Creates a new ComponentModelHasComponents instance.
		/// </summary>
		public ComponentModelHasComponents(ComponentModel source, Component target) : 
				base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(ComponentModelDomainRoleId, source), new RoleAssignment(ComponentDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComponents instance.
		/// </summary>
		public ComponentModelHasComponents(Store store, params RoleAssignment[] roleAssignments) : 
				base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComponents instance.
		/// </summary>
		public ComponentModelHasComponents(Store store, RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComponents instance.
		/// </summary>
		public ComponentModelHasComponents(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComponents instance.
		/// </summary>
		public ComponentModelHasComponents(Partition partition, RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		/// <summary>
		/// ComponentModelDomainRoleId domain role Source.
		/// Represents domain class ComponentModel.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComponents/ComponentModel.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComponents/ComponentModel.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Domain-specific terminology")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Components", Multiplicity=Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentModelHasComponents/ComponentModel.PropertyDisplayName")]
		[DomainObjectId("3df38ff6-49a9-4d86-928c-2446c3135901")]
		public virtual dorbevo.Modelling.Components.ComponentModel ComponentModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (dorbevo.Modelling.Components.ComponentModel)DomainRoleInfo.GetRolePlayer(this, ComponentModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ComponentModelDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Get accessor for domain role Source.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static dorbevo.Modelling.Components.ComponentModel GetComponentModel(dorbevo.Modelling.Components.Component element)
		{
			return DomainRoleInfo.GetLinkedElement(element, ComponentDomainRoleId) as dorbevo.Modelling.Components.ComponentModel;
		}
		
		/// <summary>
		/// Set accessor for domain role Source.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetComponentModel(dorbevo.Modelling.Components.Component element, dorbevo.Modelling.Components.ComponentModel newComponentModel)
		{
			DomainRoleInfo.SetLinkedElement(element, ComponentDomainRoleId, newComponentModel);
		}
		
		/// <summary>
		/// ComponentDomainRoleId domain role Target.
		/// Represents domain class Component.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComponents/Component.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComponents/Component.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Domain-specific terminology")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="ComponentModel", Multiplicity=Multiplicity.ZeroOne, PropagatesDelete=true, PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentModelHasComponents/Component.PropertyDisplayName")]
		[DomainObjectId("470a04d9-cd50-49ec-97d8-fff38101255c")]
		public virtual dorbevo.Modelling.Components.Component Component
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (dorbevo.Modelling.Components.Component)DomainRoleInfo.GetRolePlayer(this, ComponentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ComponentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Get accessor for domain role Target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.Components.Component> GetComponents(dorbevo.Modelling.Components.ComponentModel element)
		{
			return new LinkedElementCollection<dorbevo.Modelling.Components.Component>(element, ComponentModelDomainRoleId);
		}
		
		/// <summary>
		/// GetLinks(source)
		/// Gets an instance of ComponentModelHasComponents links for which 'this' plays the source role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.Components.ComponentModelHasComponents> GetLinksToComponents(dorbevo.Modelling.Components.ComponentModel componentModelInstance)
		{
			return DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComponents>(componentModelInstance, ComponentModelDomainRoleId);
		}
		
		/// <summary>
		/// GetLink(target)
		/// Gets an instance of ComponentModelHasComponents link for which 'this' plays the target role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static dorbevo.Modelling.Components.ComponentModelHasComponents GetLinkToComponentModel(dorbevo.Modelling.Components.Component componentInstance)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.ComponentModelHasComponents> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComponents>(componentInstance, ComponentDomainRoleId);
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}
		
		/// <summary>
		/// GetLinks(source, target)
		/// Gets a collection of ComponentModelHasComponents links that exist between a source and target object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.Components.ComponentModelHasComponents> GetLinks(dorbevo.Modelling.Components.ComponentModel source, dorbevo.Modelling.Components.Component target)
		{
			global::System.Collections.Generic.List<dorbevo.Modelling.Components.ComponentModelHasComponents> allLinks = new global::System.Collections.Generic.List<dorbevo.Modelling.Components.ComponentModelHasComponents>();
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.ComponentModelHasComponents> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComponents>(source, ComponentModelDomainRoleId);
			foreach (dorbevo.Modelling.Components.ComponentModelHasComponents link in links)
			{
				if (target.Equals(link.Component))
				{
					allLinks.Add(link);
				}
			}
			return allLinks.AsReadOnly();
		}
		
		/// <summary>
		/// GetLink(source, target)
		/// Gets the ComponentModelHasComponents link that exists between a source and target object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static dorbevo.Modelling.Components.ComponentModelHasComponents GetLink(dorbevo.Modelling.Components.ComponentModel source, dorbevo.Modelling.Components.Component target)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.ComponentModelHasComponents> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComponents>(source, ComponentModelDomainRoleId);
			foreach (dorbevo.Modelling.Components.ComponentModelHasComponents link in links)
			{
				if (target.Equals(link.Component))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
	}
	#endregion
}
