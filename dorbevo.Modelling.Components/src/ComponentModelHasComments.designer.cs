using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.Components
{
	#region ComponentModelHasComments domain relationship
	
	/// <summary>
	/// DomainRelationship ComponentModelHasComments.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("08a58d5d-4c57-41c6-a2e2-dc5aa2b07b62")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComments.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComments.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	public class ComponentModelHasComments : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// ComponentModelHasComments domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x08a58d5d, 0x4c57, 0x41c6, 0xa2, 0xe2, 0xdc, 0x5a, 0xa2, 0xb0, 0x7b, 0x62);
		/// <summary>
		/// ComponentModel domain role id.
		/// </summary>
		public static readonly System.Guid ComponentModelDomainRoleId = new System.Guid(0x13929ae8, unchecked((short)0xbd78), unchecked((short)0x4318), 0x9a, 0x52, 0x91, 0x1f, 0x75, 0x63, 0x1e, 0xb7);
		/// <summary>
		/// Comment domain role id.
		/// </summary>
		public static readonly System.Guid CommentDomainRoleId = new System.Guid(0xf51ee93e, 0x9638, 0x43fa, 0x91, 0x43, 0x48, 0x97, 0x9e, 0x43, 0x39, 0x2d);
		/// <summary>
		/// Creates a new ComponentModelHasComments instance.
		/// </summary>
		public ComponentModelHasComments(ComponentModel source, Comment target) : 
				base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(ComponentModelDomainRoleId, source), new RoleAssignment(CommentDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComments instance.
		/// </summary>
		public ComponentModelHasComments(Store store, params RoleAssignment[] roleAssignments) : 
				base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComments instance.
		/// </summary>
		public ComponentModelHasComments(Store store, RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComments instance.
		/// </summary>
		public ComponentModelHasComments(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new ComponentModelHasComments instance.
		/// </summary>
		public ComponentModelHasComments(Partition partition, RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		/// <summary>
		/// ComponentModelDomainRoleId domain role Source.
		/// Represents domain class ComponentModel.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComments/ComponentModel.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComments/ComponentModel.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Domain-specific terminology")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Comments", Multiplicity=Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentModelHasComments/ComponentModel.PropertyDisplayName")]
		[DomainObjectId("13929ae8-bd78-4318-9a52-911f75631eb7")]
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
		public static dorbevo.Modelling.Components.ComponentModel GetComponentModel(dorbevo.Modelling.Components.Comment element)
		{
			return DomainRoleInfo.GetLinkedElement(element, CommentDomainRoleId) as dorbevo.Modelling.Components.ComponentModel;
		}
		
		/// <summary>
		/// Set accessor for domain role Source.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetComponentModel(dorbevo.Modelling.Components.Comment element, dorbevo.Modelling.Components.ComponentModel newComponentModel)
		{
			DomainRoleInfo.SetLinkedElement(element, CommentDomainRoleId, newComponentModel);
		}
		
		/// <summary>
		/// CommentDomainRoleId domain role Target.
		/// Represents domain class Comment.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComments/Comment.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Domain-specific terminology")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="ComponentModel", Multiplicity=Multiplicity.One, PropagatesDelete=true, PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentModelHasComments/Comment.PropertyDisplayName")]
		[DomainObjectId("f51ee93e-9638-43fa-9143-48979e43392d")]
		public virtual dorbevo.Modelling.Components.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (dorbevo.Modelling.Components.Comment)DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Get accessor for domain role Target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.Components.Comment> GetComments(dorbevo.Modelling.Components.ComponentModel element)
		{
			return new LinkedElementCollection<dorbevo.Modelling.Components.Comment>(element, ComponentModelDomainRoleId);
		}
		
		/// <summary>
		/// GetLinks(source)
		/// Gets an instance of ComponentModelHasComments links for which 'this' plays the source role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.Components.ComponentModelHasComments> GetLinksToComments(dorbevo.Modelling.Components.ComponentModel componentModelInstance)
		{
			return DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComments>(componentModelInstance, ComponentModelDomainRoleId);
		}
		
		/// <summary>
		/// GetLink(target)
		/// Gets an instance of ComponentModelHasComments link for which 'this' plays the target role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static dorbevo.Modelling.Components.ComponentModelHasComments GetLinkToComponentModel(dorbevo.Modelling.Components.Comment commentInstance)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.ComponentModelHasComments> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComments>(commentInstance, CommentDomainRoleId);
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}
		
		/// <summary>
		/// GetLinks(source, target)
		/// Gets a collection of ComponentModelHasComments links that exist between a source and target object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.Components.ComponentModelHasComments> GetLinks(dorbevo.Modelling.Components.ComponentModel source, dorbevo.Modelling.Components.Comment target)
		{
			global::System.Collections.Generic.List<dorbevo.Modelling.Components.ComponentModelHasComments> allLinks = new global::System.Collections.Generic.List<dorbevo.Modelling.Components.ComponentModelHasComments>();
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.ComponentModelHasComments> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComments>(source, ComponentModelDomainRoleId);
			foreach (dorbevo.Modelling.Components.ComponentModelHasComments link in links)
			{
				if (target.Equals(link.Comment))
				{
					allLinks.Add(link);
				}
			}
			return allLinks.AsReadOnly();
		}
		
		/// <summary>
		/// GetLink(source, target)
		/// Gets the ComponentModelHasComments link that exists between a source and target object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public static dorbevo.Modelling.Components.ComponentModelHasComments GetLink(dorbevo.Modelling.Components.ComponentModel source, dorbevo.Modelling.Components.Comment target)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.ComponentModelHasComments> links = DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.ComponentModelHasComments>(source, ComponentModelDomainRoleId);
			foreach (dorbevo.Modelling.Components.ComponentModelHasComments link in links)
			{
				if (target.Equals(link.Comment))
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
