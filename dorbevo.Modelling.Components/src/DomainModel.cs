using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.Components
{
	#region Domain-specific Links

	#region CommentReferencesSubjects domain relationship

	/// <summary>
	/// DomainRelationship CommentReferencesSubjects.
	/// </summary>
	[DomainRelationshipAttribute]
	[System.CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.Components.CommentReferencesSubjects.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.CommentReferencesSubjects.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainObjectId("257943dd-9e3d-4e0a-9eca-4a172d317c88")]
	public class CommentReferencesSubjects : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class and domain relationship Id

		/// <summary>
		/// CommentReferencesSubjects domain relationship Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x257943dd, 0x9e3d, 0x4e0a, 0x9e, 0xca, 0x4a, 0x17, 0x2d, 0x31, 0x7c, 0x88);

		/// <summary>
		/// Creates a CommentReferencesSubjects relationship between two ModelElements.
		/// </summary>
		/// <param name="source">Source ModelElement.</param>
		/// <param name="target">Target ModelElement.</param>
		public CommentReferencesSubjects(global::dorbevo.Modelling.Components.Comment source, global::dorbevo.Modelling.Components.Commentable target) : 
				base((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, target),
				}, null)
		{
		}
		
		/// <summary>
		/// Creates a CommentReferencesSubjects relationship in the given Store.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a CommentReferencesSubjects relationship in the given Store.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a CommentReferencesSubjects relationship in the given Partition.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a CommentReferencesSubjects relationship in the given Partition.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		#endregion

		#region Domain Roles

		/// <summary>
		/// CommentReferencesSubjects domain role 'Comment'.
		/// A Comment can be associated with many different Commentable subjects.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName="Subjects", PropertyDisplayNameKey="dorbevo.Modelling.Components.CommentReferencesSubjects/Comment.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Comment.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainObjectId("5ed1e8f2-10f8-412e-84cd-b668ab048e26")]
		public virtual global::dorbevo.Modelling.Components.Comment Comment
		{
			// DebuggerStepThrough makes the debugger step over this accessor instead of into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role player comes from the link's role assignment, not from a field. The
				// cast expects the Comment role to be filled by a Comment.
				return (global::dorbevo.Modelling.Components.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentReferencesSubjects.CommentDomainRoleId);
			}
			// The setter is also stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the role player moves this existing link to another comment instead
				// of creating a new link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentReferencesSubjects.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns Comment instances referencing the specific Commentable subject instance.
		/// </summary>
		/// <param name="element"> Target domain model element.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> GetComments(global::dorbevo.Modelling.Components.Commentable element)
		{
			// The role Id names the role the given element plays, here Subject. The collection
			// then yields the Comments at the other end of each link. Both roles are ZeroMany, so
			// a subject may have any number of comments, including none.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>(element, CommentReferencesSubjects.SubjectDomainRoleId);
		}
		/// <summary>
		/// CommentReferencesSubjects domain role 'Subject'.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName="Comments", PropertyDisplayNameKey="dorbevo.Modelling.Components.CommentReferencesSubjects/Subject.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Subject.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainObjectId("1b2372f1-fb58-43ff-8a82-8a11ce1f63a1")]
		public virtual global::dorbevo.Modelling.Components.Commentable Subject
		{
			// Reads of Subject are stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast to Commentable relies on the Subject role being declared with that
				// type.
				return (global::dorbevo.Modelling.Components.Commentable)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentReferencesSubjects.SubjectDomainRoleId);
			}
			// Writes of Subject are stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This moves the link to another subject. The Comment end is left unchanged.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentReferencesSubjects.SubjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns Commentable instances referenced by the specific Comment instance.
		/// </summary>
		/// <param name="element"> Target domain model element.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Commentable> GetSubjects(global::dorbevo.Modelling.Components.Comment element)
		{
			// The given element plays the Comment role, so the collection yields its Commentable
			// subjects. Both ends of this relationship are ZeroMany.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Commentable>(element, CommentReferencesSubjects.CommentDomainRoleId);
		}
		/// <summary>
		/// Domain role Id for CommentReferencesSubjects.Comment.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x5ed1e8f2, 0x10f8, 0x412e, 0x84, 0xcd, 0xb6, 0x68, 0xab, 0x04, 0x8e, 0x26);

		/// <summary>
		/// Domain role Id for CommentReferencesSubjects.Subject.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0x1b2372f1, 0xfb58, 0x43ff, 0x8a, 0x82, 0x8a, 0x11, 0xce, 0x1f, 0x63, 0xa1);
		#endregion

		#region Domain model reflection
		
		/// <summary>
		/// Returns a collection of CommentReferencesSubjects links where commentInstance plays the role of the 'Comment' role.
		/// </summary>
		/// <param name="commentInstance">Comment instance.</param>
		/// <returns>Collection of CommentReferencesSubjects links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.CommentReferencesSubjects> GetLinksToSubjects(global::dorbevo.Modelling.Components.Comment commentInstance)
		{
			// The generic argument filters the links to CommentReferencesSubjects instances where
			// the element plays the Comment role.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.CommentReferencesSubjects>(commentInstance, global::dorbevo.Modelling.Components.CommentReferencesSubjects.CommentDomainRoleId);
		}

		/// <summary>
		/// Returns a collection of CommentReferencesSubjects links where subjectInstance plays the role of the 'Subject' role.
		/// </summary>
		/// <param name="subjectInstance">Commentable instance.</param>
		/// <returns>Collection of CommentReferencesSubjects links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.CommentReferencesSubjects> GetLinksToComments(global::dorbevo.Modelling.Components.Commentable subjectInstance)
		{
			// This is the mirror of GetLinksToSubjects. The element is matched on the Subject role
			// instead.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.CommentReferencesSubjects>(subjectInstance, global::dorbevo.Modelling.Components.CommentReferencesSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Returns the CommentReferencesSubjects links between the specified source and target elements.
		/// </summary>
		/// <param name="source">Source Comment element.</param>
		/// <param name="target">Target Commentable element.</param>
		/// <returns>Collection of CommentReferencesSubjects links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.CommentReferencesSubjects> GetLinks(global::dorbevo.Modelling.Components.Comment source, global::dorbevo.Modelling.Components.Commentable target)
		{
			// A fresh list is built on every call, so the read-only wrapper returned at the end
			// shows a snapshot of the links at call time. Later link changes do not appear in it.
			// With no matching link the result is an empty collection, not null.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.CommentReferencesSubjects> links = new global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.CommentReferencesSubjects>();
			// Only the comment's outgoing links are considered.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.CommentReferencesSubjects> sourceLinks = CommentReferencesSubjects.GetLinksToSubjects(source);
			// The loop visits each link of the comment once.
			foreach (global::dorbevo.Modelling.Components.CommentReferencesSubjects link in sourceLinks)
			{
				// The target is the receiver of Equals, so a null target throws a
				// NullReferenceException as soon as the comment has at least one subject link.
				// Callers must pass a non-null target. Only the source side is walked; the
				// subject's own links are never read.
				if (target.Equals(link.Subject))
				{
					// Every matching link is collected, not just the first. Several links can
					// exist between the same comment and subject, and each one is a separate
					// ElementLink.
					links.Add(link);
				}
			}

			// AsReadOnly wraps the local list, which no other code holds a reference to.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Returns a CommentReferencesSubjects link between the specified source and target elements.
		/// </summary>
		/// <param name="source">Source Comment element.</param>
		/// <param name="target">Target Commentable element.</param>
		/// <returns>A CommentReferencesSubjects link or null if a CommentReferencesSubjects does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.CommentReferencesSubjects GetLink(global::dorbevo.Modelling.Components.Comment source, global::dorbevo.Modelling.Components.Commentable target)
		{
			// The source side is scanned in the same way as in GetLinks, without building a list.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.CommentReferencesSubjects> sourceLinks = CommentReferencesSubjects.GetLinksToSubjects(source);
			// The loop visits each link once and stops early on a match.
			foreach (global::dorbevo.Modelling.Components.CommentReferencesSubjects link in sourceLinks)
			{
				// This has the same non-null requirement on target as GetLinks. The first matching
				// link in the order the store lists them is returned, and any further duplicates
				// are ignored.
				if (target.Equals(link.Subject))
				{
					// The loop returns on the first match.
					return link;
				}
			}

			// Null here means the comment has no link to this subject. An empty subject list also
			// ends up here.
			return null;
		}
		#endregion
	}
	#endregion

	#region ComponentReferencesChildren domain relationship

	/// <summary>
	/// DomainRelationship ComponentReferencesChildren.
	/// </summary>
	[DomainRelationshipAttribute]
	[System.CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentReferencesChildren.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentReferencesChildren.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainObjectId("68d44b6e-e896-4822-b073-ab6fc83b07bd")]
	public class ComponentReferencesChildren : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class and domain relationship Id

		/// <summary>
		/// ComponentReferencesChildren domain relationship Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x68d44b6e, 0xe896, 0x4822, 0xb0, 0x73, 0xab, 0x6f, 0xc8, 0x3b, 0x07, 0xbd);

		/// <summary>
		/// Creates a ComponentReferencesChildren relationship between two ModelElements.
		/// </summary>
		/// <param name="source">Source ModelElement.</param>
		/// <param name="target">Target ModelElement.</param>
		public ComponentReferencesChildren(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target) : 
				base((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ComponentReferencesChildren.ParentDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ComponentReferencesChildren.ChildDomainRoleId, target),
				}, null)
		{
		}
		
		/// <summary>
		/// Creates a ComponentReferencesChildren relationship in the given Store.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a ComponentReferencesChildren relationship in the given Store.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a ComponentReferencesChildren relationship in the given Partition.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a ComponentReferencesChildren relationship in the given Partition.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of relationship property assignments for the new link.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		#endregion

		#region Domain Roles

		/// <summary>
		/// ComponentReferencesChildren domain role 'Parent'.
		/// A Component can reference multiple children. If a Component has a parent component, it means the parent references the component as a child.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName="Children", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentReferencesChildren/Parent.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentReferencesChildren/Parent.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentReferencesChildren/Parent.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainObjectId("96f3e735-f46d-43cf-9a36-c6dddff503f8")]
		public virtual global::dorbevo.Modelling.Components.Component Parent
		{
			// The Parent accessors follow the same lookup-by-role pattern as the role accessors on
			// CommentReferencesSubjects.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The Parent and Child roles both take Component, so only the role Id tells the
				// two ends apart.
				return (global::dorbevo.Modelling.Components.Component)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ComponentReferencesChildren.ParentDomainRoleId);
			}
			// Writes of Parent are stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning Parent moves this link under another parent component.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ComponentReferencesChildren.ParentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns the child Component instances of the specified parent Component.
		/// </summary>
		/// <param name="element"> Target domain model element.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> GetChildren(global::dorbevo.Modelling.Components.Component element)
		{
			// Children are enumerated from the parent's side, so the role Id passed is
			// ParentDomainRoleId, the role the given element plays.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>(element, ComponentReferencesChildren.ParentDomainRoleId);
		}
		/// <summary>
		/// Helper method for returning the linked Component 'Parent' (if any) for the specified child Component.
		/// </summary>
		/// <param name="element">Target Component instance.</param>
		/// <returns>Component instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.Component GetParent(global::dorbevo.Modelling.Components.Component element)
		{
			// The lookup runs from the child's side using ChildDomainRoleId, which returns the
			// element at the other end, the parent. The "as" cast yields null when there is no
			// parent.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ComponentReferencesChildren.ChildDomainRoleId) as global::dorbevo.Modelling.Components.Component;
		}

		/// <summary>
		/// Helper method for setting the linked Component 'Parent' for the specified child Component.
		/// </summary>
		/// <param name="element">Target Component instance.</param>
		/// <param name="newParent">New Component instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetParent(global::dorbevo.Modelling.Components.Component element, global::dorbevo.Modelling.Components.Component newParent)
		{
			// Setting through the ZeroOne Child role replaces any existing parent link rather than
			// adding a second one. This keeps the one-parent rule.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ComponentReferencesChildren.ChildDomainRoleId, newParent);
		}

		/// <summary>
		/// ComponentReferencesChildren domain role 'Child'.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName="Parent", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentReferencesChildren/Child.PropertyDisplayName", Multiplicity=Multiplicity.ZeroOne)]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentReferencesChildren/Child.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentReferencesChildren/Child.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainObjectId("96e7e461-58a7-42ae-8f59-18a58e26332e")]
		public virtual global::dorbevo.Modelling.Components.Component Child
		{
			// The Child accessors use the same pattern with the other role Id.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This reads the Child end of the link. The Parent getter uses the same role-Id
				// lookup.
				return (global::dorbevo.Modelling.Components.Component)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ComponentReferencesChildren.ChildDomainRoleId);
			}
			// Writes of Child are stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Retargeting the Child role is subject to the ZeroOne multiplicity on that role.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ComponentReferencesChildren.ChildDomainRoleId, value);
			}
		}
		/// <summary>
		/// Domain role Id for ComponentReferencesChildren.Parent.
		/// </summary>
		public static readonly global::System.Guid ParentDomainRoleId = new global::System.Guid(0x96f3e735, 0xf46d, 0x43cf, 0x9a, 0x36, 0xc6, 0xdd, 0xdf, 0xf5, 0x03, 0xf8);

		/// <summary>
		/// Domain role Id for ComponentReferencesChildren.Child.
		/// </summary>
		public static readonly global::System.Guid ChildDomainRoleId = new global::System.Guid(0x96e7e461, 0x58a7, 0x42ae, 0x8f, 0x59, 0x18, 0xa5, 0x8e, 0x26, 0x33, 0x2e);
		#endregion

		#region Domain model reflection
		
		/// <summary>
		/// Returns a collection of ComponentReferencesChildren links where parentInstance plays the role of the 'Parent' role.
		/// </summary>
		/// <param name="parentInstance">Component instance.</param>
		/// <returns>Collection of ComponentReferencesChildren links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentReferencesChildren> GetLinksToChildren(global::dorbevo.Modelling.Components.Component parentInstance)
		{
			// These links are matched on the Parent role, so the result holds one link per child
			// of parentInstance.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentReferencesChildren>(parentInstance, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId);
		}
		
		/// <summary>
		/// Helper for returning the linked ComponentReferencesChildren link (if any) to the Parent Component.
		/// </summary>
		/// <param name="childInstance">Target Component instance.</param>
		/// <returns>ComponentReferencesChildren link instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentReferencesChildren GetLinkToParent(global::dorbevo.Modelling.Components.Component childInstance)
		{
			// The Child role is declared with Multiplicity.ZeroOne, so a child plays the Child
			// role in at most one link. This is why only index 0 is read below.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentReferencesChildren> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentReferencesChildren>(childInstance, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId);
			// A root component, or any component without a parent, has no Child-role link. It
			// yields null here rather than throwing on the empty list.
			if (links.Count == 0) 
			{
				// An empty list here means the component has no parent.
				return null;
			}
			// Index 0 is the only possible link, because a child has at most one parent.
			return links[0];
		}
		/// <summary>
		/// Returns the ComponentReferencesChildren links between the specified source and target elements.
		/// </summary>
		/// <param name="source">Source Component element.</param>
		/// <param name="target">Target Component element.</param>
		/// <returns>Collection of ComponentReferencesChildren links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentReferencesChildren> GetLinks(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
		{
			// This is a snapshot copy, in the same way as CommentReferencesSubjects.GetLinks. An
			// empty result means the target is not a child of this source.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentReferencesChildren> links = new global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentReferencesChildren>();
			// Only the source's outgoing Parent-role links are considered.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentReferencesChildren> sourceLinks = ComponentReferencesChildren.GetLinksToChildren(source);
			// The loop visits each child link once.
			foreach (global::dorbevo.Modelling.Components.ComponentReferencesChildren link in sourceLinks)
			{
				// The target is the receiver of Equals, so a null target throws as soon as the
				// parent has any child link. Only the parent's outgoing links are scanned.
				if (target.Equals(link.Child))
				{
					// Any match is added to the result. Because of ZeroOne there can be at most
					// one.
					links.Add(link);
				}
			}

			// The same snapshot rule applies as in CommentReferencesSubjects.GetLinks.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Returns a ComponentReferencesChildren link between the specified source and target elements.
		/// </summary>
		/// <param name="source">Source Component element.</param>
		/// <param name="target">Target Component element.</param>
		/// <returns>A ComponentReferencesChildren link or null if a ComponentReferencesChildren does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentReferencesChildren GetLink(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
		{
			// The links are scanned by parent, in the same way as in GetLinks.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentReferencesChildren> sourceLinks = ComponentReferencesChildren.GetLinksToChildren(source);
			// The loop stops at the first matching child link.
			foreach (global::dorbevo.Modelling.Components.ComponentReferencesChildren link in sourceLinks)
			{
				// The Child role is ZeroOne, so a given child can have at most one parent. In
				// practice no more than one link can match here.
				if (target.Equals(link.Child))
				{
					// The loop returns as soon as the child is found.
					return link;
				}
			}

			// A null result means target is not a direct child of source.
			return null;
		}
		#endregion
	}
	#endregion

	#endregion // Domain-specific Links

	#region Domain-specific Types

    #region NamedElement domain class
    /// <summary>
    /// Domain class NamedElement.
    /// </summary>
	[DisplayNameResource("dorbevo.Modelling.Components.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.NamedElement.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("cd7e760f-b00c-418a-9f66-c8736e1f6907")]
	public abstract class NamedElement : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
        #region NamedElement Domain Class Id

		/// <summary>
		/// NamedElement domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xcd7e760f, 0xb00c, 0x418a, 0x9f, 0x66, 0xc8, 0x73, 0x6e, 0x1f, 0x69, 0x07);
		#endregion

        #region NamedElement domain properties
		/// <summary>
		/// The field starts as an empty string rather than null, so a newly created element reports
		/// "" as its Name. This matches the DefaultValue("") attribute on the property, which lets
		/// the property grid treat "" as unchanged.
		/// </summary>
		private string namePropertyStorage = string.Empty;

        /// <summary>
        /// The element's name.
        /// </summary>
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dorbevo.Modelling.Components.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[DomainObjectId("d4c2b65a-51f7-44d4-912e-d9bde0fce49f")]
		[ElementName]
		public string Name
		{
			// Reads of Name are attributed DebuggerStepThrough.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter reads the field directly, while the setter goes through the handler.
				// Only writes raise change notifications.
				return this.namePropertyStorage;
			}
			// Writes of Name are also stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// All writes go through the singleton handler, so change events fire even when
				// Name is set from code outside the property grid.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

        /// <summary>
        /// NamedElement.Name domain property Id.
        /// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0xd4c2b65a, 0x51f7, 0x44d4, 0x91, 0x2e, 0xd9, 0xbd, 0xe0, 0xfc, 0xe4, 0x9f);

		/// <summary>
		/// One handler exists per domain property and is keyed by NameDomainPropertyId. The
		/// Modeling SDK uses it to read and write the value by Id.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.NamedElement, string>
		{
			/// <summary>
			/// The private constructor together with the static Instance field makes Instance the
			/// only handler object.
			/// </summary>
			private NamePropertyHandler() { }
			/// <summary>
			/// The instance is created once, when the class is initialised.
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.NamedElement.NamePropertyHandler Instance = new global::dorbevo.Modelling.Components.NamedElement.NamePropertyHandler();

			/// <summary>
			/// NamedElement.Name domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// The Id getter is marked DebuggerStepThrough like the other accessors.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// The Id returned here must equal the static NameDomainPropertyId. Otherwise
					// the framework would route the property to the wrong handler.
					return NamedElement.NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value for the Name backing field.
			/// </summary>
			/// <param name="element">NamedElement whose property value is to be retrieved.</param>
			public sealed override string GetValue(global::dorbevo.Modelling.Components.NamedElement element)
			{
				// Null is rejected explicitly because the backing field is read straight off the
				// element.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The raw field is returned, which may be null if null was assigned earlier.
				return element.namePropertyStorage;
			}
			/// <summary>
			/// Sets the value of the Name backing field.
			/// </summary>
			/// <param name="element">NamedElement whose property value is to be set.</param>
			/// <param name="newValue">The new value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.Components.NamedElement element, string newValue)
			{
				// The null check on element comes before any read of old state.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The current value is read through GetValue so that this comparison uses the same
				// source the framework reads.
				string oldValue = this.GetValue(element);
				// String != compares by value. Assigning an equal string therefore raises no
				// events and records no change.
				if (newValue != oldValue)
				{
					// The order must stay ValueChanging, then store, then ValueChanged.
					// ValueChanging runs while the old value is still in the field, and
					// ValueChanged runs after the new one is visible to readers.
					this.ValueChanging(element, oldValue, newValue);
					// Null is accepted and stored as given. Afterwards the Name getter returns
					// null rather than "".
					element.namePropertyStorage = newValue;
					// ValueChanged receives the same oldValue that was captured before the write.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// Description also starts as "", but it has no DefaultValue attribute, unlike Name.
		/// </summary>
		private string descriptionPropertyStorage = string.Empty;

        /// <summary>
        /// The element's description.
        /// </summary>
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dorbevo.Modelling.Components.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainObjectId("ebc52b8f-eb68-4051-9466-6231904b07e1")]
		public string Description
		{
			// Reads of Description are stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// As with Name, reads bypass the handler, and only writes are routed through it.
				return this.descriptionPropertyStorage;
			}
			// Writes of Description are stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that the property gets the same
				// change-notification behavior as Name.
				DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}

        /// <summary>
        /// NamedElement.Description domain property Id.
        /// </summary>
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid(0xebc52b8f, 0xeb68, 0x4051, 0x94, 0x66, 0x62, 0x31, 0x90, 0x4b, 0x07, 0xe1);

		/// <summary>
		/// This handler is paired with DescriptionDomainPropertyId in the same way that
		/// NamePropertyHandler is paired with Name.
		/// </summary>
		internal sealed class DescriptionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.Components.NamedElement, string>
		{
			/// <summary>
			/// Only the static Instance is ever created.
			/// </summary>
			private DescriptionPropertyHandler() { }
			/// <summary>
			/// The instance is created once, when the class is initialised.
			/// </summary>
			public static readonly global::dorbevo.Modelling.Components.NamedElement.DescriptionPropertyHandler Instance = new global::dorbevo.Modelling.Components.NamedElement.DescriptionPropertyHandler();

			/// <summary>
			/// NamedElement.Description domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This getter is likewise marked DebuggerStepThrough.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This must match DescriptionDomainPropertyId for the same reason.
					return NamedElement.DescriptionDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value for the Description backing field.
			/// </summary>
			/// <param name="element">NamedElement whose property value is to be retrieved.</param>
			public sealed override string GetValue(global::dorbevo.Modelling.Components.NamedElement element)
			{
				// Null is rejected here as well, before the field is touched.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The raw field is returned, which may be null if null was assigned earlier.
				return element.descriptionPropertyStorage;
			}
			/// <summary>
			/// Sets the value of the Description backing field.
			/// </summary>
			/// <param name="element">NamedElement whose property value is to be set.</param>
			/// <param name="newValue">The new value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.Components.NamedElement element, string newValue)
			{
				// The null check on element comes before any read of old state.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The old value is read through GetValue so that the comparison and both
				// notifications see the same old value.
				string oldValue = this.GetValue(element);
				// Writing the same text again is a no-op and raises no events.
				if (newValue != oldValue)
				{
					// The same order applies as for Name: notify before the store, then after it.
					this.ValueChanging(element, oldValue, newValue);
					// Null passes through to the field unchanged.
					element.descriptionPropertyStorage = newValue;
					// ValueChanged receives the oldValue captured before the write.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Domain class NamedElement constructor.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id - value pairs to set once the class instance has been created.</param>
		protected NamedElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion // Domain classes

	#endregion // Domain-specific Types
}
