using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.Components
{
	#region Generalization domain relationship
	
	/// <summary>
	/// DomainRelationship Generalization.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("16654fa5-738d-4341-88a3-a1974c23ad3c")]
	[DisplayNameResource("dorbevo.Modelling.Components.Generalization.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.Generalization.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainRelationship]
	public class Generalization : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// Generalization domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x16654fa5, unchecked((short)0x738d), 0x4341, 0x88, 0xa3, 0xa1, 0x97, 0x4c, 0x23, 0xad, 0x3c);
		/// <summary>
		/// Superclass domain role id.
		/// </summary>
		public static readonly System.Guid SuperclassDomainRoleId = new System.Guid(0xafcb9bb9, 0xba1f, 0x438b, 0xbe, 0x80, 0xdf, 0x49, 0x83, 0x75, 0x1d, 0xcd);
		/// <summary>
		/// Subclass domain role id.
		/// </summary>
		public static readonly System.Guid SubclassDomainRoleId = new System.Guid(0x659d67af, unchecked((short)0xf584), 0x40a9, 0x9e, 0x2e, 0xf1, 0xd6, 0x67, 0x07, 0xf3, 0xe0);
		/// <summary>
		/// Creates a new Generalization instance.
		/// </summary>
		public Generalization(Component source, Component target) : 
				base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(SuperclassDomainRoleId, source), new RoleAssignment(SubclassDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Creates a new Generalization instance.
		/// </summary>
		public Generalization(Store store, params RoleAssignment[] roleAssignments) : 
				base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new Generalization instance.
		/// </summary>
		public Generalization(Store store, RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Creates a new Generalization instance.
		/// </summary>
		public Generalization(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new Generalization instance.
		/// </summary>
		public Generalization(Partition partition, RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		/// <summary>
		/// SuperclassDomainRoleId domain role Superclass.
		/// Represents domain class Component.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.Components.Generalization/Superclass.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.Generalization/Superclass.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Domain-specific terminology")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Subclasses", Multiplicity=Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.Components.Generalization/Superclass.PropertyDisplayName")]
		[DomainObjectId("afcb9bb9-ba1f-438b-be80-df4983751dcd")]
		public virtual dorbevo.Modelling.Components.Component Superclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (dorbevo.Modelling.Components.Component)DomainRoleInfo.GetRolePlayer(this, SuperclassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SuperclassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Get accessor for domain role Superclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static dorbevo.Modelling.Components.Component GetSuperclass(dorbevo.Modelling.Components.Component element)
		{
			return DomainRoleInfo.GetLinkedElement(element, SubclassDomainRoleId) as dorbevo.Modelling.Components.Component;
		}
		
		/// <summary>
		/// Set accessor for domain role Superclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSuperclass(dorbevo.Modelling.Components.Component element, dorbevo.Modelling.Components.Component newSuperclass)
		{
			DomainRoleInfo.SetLinkedElement(element, SubclassDomainRoleId, newSuperclass);
		}
		
		/// <summary>
		/// SubclassDomainRoleId domain role Subclass.
		/// Represents domain class Component.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.Components.Generalization/Subclass.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.Generalization/Subclass.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Domain-specific terminology")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Superclass", Multiplicity=Multiplicity.ZeroOne, PropertyDisplayNameKey="dorbevo.Modelling.Components.Generalization/Subclass.PropertyDisplayName")]
		[DomainObjectId("659d67af-f584-40a9-9e2e-f1d66707f3e0")]
		public virtual dorbevo.Modelling.Components.Component Subclass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (dorbevo.Modelling.Components.Component)DomainRoleInfo.GetRolePlayer(this, SubclassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SubclassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Get accessor for domain role Subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.Components.Component> GetSubclasses(dorbevo.Modelling.Components.Component element)
		{
			return new LinkedElementCollection<dorbevo.Modelling.Components.Component>(element, SuperclassDomainRoleId);
		}
		
		/// <summary>
		/// GetLinks(source)
		/// Gets an instance of Generalization links for which 'this' plays the source role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.Components.Generalization> GetLinksToSubclasses(dorbevo.Modelling.Components.Component superclassInstance)
		{
			return DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(superclassInstance, SuperclassDomainRoleId);
		}
		
		/// <summary>
		/// GetLink(target)
		/// Gets an instance of Generalization link for which 'this' plays the target role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static dorbevo.Modelling.Components.Generalization GetLinkToSuperclass(dorbevo.Modelling.Components.Component subclassInstance)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.Generalization> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(subclassInstance, SubclassDomainRoleId);
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}
		
		/// <summary>
		/// GetLinks(source, target)
		/// Gets a collection of Generalization links that exist between a source and target object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.Components.Generalization> GetLinks(dorbevo.Modelling.Components.Component source, dorbevo.Modelling.Components.Component target)
		{
			global::System.Collections.Generic.List<dorbevo.Modelling.Components.Generalization> allLinks = new global::System.Collections.Generic.List<dorbevo.Modelling.Components.Generalization>();
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.Generalization> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(source, SuperclassDomainRoleId);
			foreach (dorbevo.Modelling.Components.Generalization link in links)
			{
				if (target.Equals(link.Subclass))
				{
					allLinks.Add(link);
				}
			}
			return allLinks.AsReadOnly();
		}
		
		/// <summary>
		/// GetLink(source, target)
		/// Gets the Generalization link that exists between a source and target object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static dorbevo.Modelling.Components.Generalization GetLink(dorbevo.Modelling.Components.Component source, dorbevo.Modelling.Components.Component target)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.Generalization> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(source, SuperclassDomainRoleId);
			foreach (dorbevo.Modelling.Components.Generalization link in links)
			{
				if (target.Equals(link.Subclass))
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
