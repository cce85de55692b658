using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Relationship: FlowGraphHasActors
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainRelationship(IsEmbedding = true)]
	[DslModeling::DomainObjectId("bc3e5166-9fd4-4d4e-8862-837781e58576")]
	[global::System.CLSCompliant(true)]
	public class FlowGraphHasActors : DslModeling::ElementLink
	{
		#region Constructors
		/// <summary>
		/// FlowGraphHasActors domain relationship constructor.
		/// </summary>
		public FlowGraphHasActors(FlowGraph source, Actor target) : 
            base(source == null ? null : source.Partition,
                new DslModeling::RoleAssignment[] {
                        new DslModeling::RoleAssignment(FlowGraphHasActors.FlowGraphDomainRoleId, source),
                        new DslModeling::RoleAssignment(FlowGraphHasActors.ActorDomainRoleId, target)},
                null)
		{
		}

		/// <summary>
		/// FlowGraphHasActors domain relationship constructor.
		/// </summary>
		public FlowGraphHasActors(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments)
			: 
            base(store == null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}

		/// <summary>
		/// FlowGraphHasActors domain relationship constructor.
		/// </summary>
		public FlowGraphHasActors(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: 
            base(store == null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// FlowGraphHasActors domain relationship constructor.
		/// </summary>
		public FlowGraphHasActors(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments)
			: 
            base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// FlowGraphHasActors domain relationship constructor.
		/// </summary>
		public FlowGraphHasActors(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: 
            base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		/// <summary>
		/// This value must stay identical to the DomainObjectId string on the class. The store uses
		/// this id to identify the relationship in saved models, so changing it breaks loading of
		/// existing files.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xbc3e5166, 0x9fd4, 0x4d4e, 0x88, 0x62, 0x83, 0x77, 0x81, 0xe5, 0x85, 0x76);
		/// <summary>
		/// DomainRole Id for the FlowGraph role
		/// </summary>
		public static readonly System.Guid FlowGraphDomainRoleId = new System.Guid(0xab4bc937, 0xf08e, 0x4f21, 0xa6, 0x5b, 0x31, 0x67, 0x45, 0x39, 0x69, 0x71);
		/// <summary>
		/// DomainRole Id for the Actor role
		/// </summary>
		public static readonly System.Guid ActorDomainRoleId = new System.Guid(0xc81fa0a7, 0xbe1a, 0x4b76, 0x98, 0x32, 0xa3, 0xc2, 0xd0, 0x2b, 0xdb, 0xb2);
		#region FlowGraphHasActors domain properties
		/// <summary>
		/// DomainRole FlowGraph (as 'ab4bc937-f08e-4f21-a65b-316745396971/FlowGraphHasActors.FlowGraph')
		/// </summary>
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName = "Actors", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/FlowGraph.PropertyDisplayName", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/FlowGraph.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/FlowGraph.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("ab4bc937-f08e-4f21-a65b-316745396971")]
		public virtual
		global::dorbevo.Modelling.ActivityDiagram.FlowGraph FlowGraph
		{

			[DebuggerStepThrough]
			get
			{
				// The as cast yields null when the role player is missing or is not a FlowGraph.
				return ((DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowGraph));
			}

			[DebuggerStepThrough]
			set
			{
				// Assigning this role moves the link to another flow graph.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId, value);
			}
		}
		/// <summary>
		/// DomainRole Actor (as 'c81fa0a7-be1a-4b76-9832-a3c2d02bdbb2/FlowGraphHasActors.Actor')
		/// </summary>
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName = "FlowGraph", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/Actor.PropertyDisplayName", Multiplicity = DslModeling::Multiplicity.One)]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/Actor.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors/Actor.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("c81fa0a7-be1a-4b76-9832-a3c2d02bdbb2")]
		public virtual
		global::dorbevo.Modelling.ActivityDiagram.Actor Actor
		{

			[DebuggerStepThrough]
			get
			{
				// The as cast yields null when the role player is missing or is not an Actor.
				return ((DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.Actor));
			}

			[DebuggerStepThrough]
			set
			{
				// Assigning this role moves the link to point at a different actor.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId, value);
			}
		}
		#endregion
		#region FlowGraphHasActors domain role names
		/// <summary>
		/// Retrieve a collection of Actor via the FlowGraph role.  This is a delegate role.
		/// </summary>
		[DebuggerStepThrough]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Actor> GetActors(global::dorbevo.Modelling.ActivityDiagram.FlowGraph element)
		{
			// The collection is a live view over the links in the store, not a snapshot. Adding to
			// it creates embedding links, and removing from it deletes them.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Actor>(element, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of FlowGraphHasActors via the FlowGraph role.  This is a direct reference to the link roles.
		/// </summary>
		/// <param name="flowGraphInstance">A role player reference of type global::dorbevo.Modelling.ActivityDiagram.FlowGraph.</param>
		/// <returns>A typed read only collection of FlowGraphHasActors</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> GetLinksToActors(global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphInstance)
		{
			   // The returned list holds the links themselves, not the actors, so callers can
			   // inspect or delete individual links.
			   return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(flowGraphInstance, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
		}
		/// <summary>
		/// Retrieve the one instance of FlowGraphHasActors via the Actor role. This is a direct reference to the single link role.
		/// </summary>
		/// <param name="actorInstance"> A role player reference of type global::dorbevo.Modelling.ActivityDiagram.Actor.</param>
		/// <returns>A instance of global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors or null</returns>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors GetLinkToFlowGraph(Actor actorInstance)
		{
			IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(actorInstance, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId);
			// The Actor role has multiplicity One, so at most one link is expected here. The first
			// one is returned, and null is returned when the actor has no owning flow graph yet.
			return (links.Count > 0) ? links[0] : null;
		}
		/// <summary>
		/// Set the FlowGraph role.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Actor element, global::dorbevo.Modelling.ActivityDiagram.FlowGraph newFlowGraph)
		{
			// This sets the link from the actor's side. Because an actor has exactly one flow
			// graph, the store replaces any existing owning link rather than adding a second one.
			DslModeling::DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId, newFlowGraph);
		}
		/// <summary>
		/// Gets the global::dorbevo.Modelling.ActivityDiagram.FlowGraph role.
		/// </summary>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraph GetFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Actor element)
		{
			// Returns null when the actor has no owning link. It also returns null when the linked
			// element is not a FlowGraph.
			return (DslModeling::DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowGraph);
		}
		/// <summary>
		/// Get all the links of type global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors between a given source and target.
		/// </summary>
		/// <param name="source">Instance of the source of type global::dorbevo.Modelling.ActivityDiagram.FlowGraph</param>
		/// <param name="target">Instance of the target to search for of type global::dorbevo.Modelling.ActivityDiagram.Actor</param>
		/// <returns>A read only collection of links of type global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors or an empty list</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> GetLinks(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Actor target)
		{
			// The result starts empty, so a source with no links yields an empty collection rather
			// than null.
			List<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> allLinks = new List<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>();
			IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(source, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			foreach(FlowGraphHasActors link in links)
			{
				global::dorbevo.Modelling.ActivityDiagram.Actor linkTarget = link.Actor;
				// Target must not be null, because Equals is called on it and a null target throws
				// NullReferenceException. A null link target never matches. Every matching link is
				// kept, so duplicate links between the same pair all appear.
				if (target.Equals(linkTarget))
				{
					allLinks.Add(link); 
				}
			}
			return allLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the link of type global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors between a given source and target.
		/// </summary>
		/// <param name="source">Instance of the source of type global::dorbevo.Modelling.ActivityDiagram.FlowGraph</param>
		/// <param name="target">Instance of the target to search for of type global::dorbevo.Modelling.ActivityDiagram.Actor</param>
		/// <returns>An instance of global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors or null</returns>
		[DebuggerStepThrough]
		public static  global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors GetLink(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Actor target)
		{
			IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors>(source, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			foreach(FlowGraphHasActors link in links)
			{
				global::dorbevo.Modelling.ActivityDiagram.Actor linkTarget = link.Actor;
				// Target must not be null, because Equals is called on it. Only the first matching
				// link in store order is returned, so any duplicates after it are not reported.
				if (target.Equals(linkTarget))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
	}

	/// <summary>
	/// Relationship: CommentReferencesSubjects
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainRelationship()]
	[DslModeling::DomainObjectId("41fa7e99-48d9-4c14-95d0-bd7ec305cee9")]
	[global::System.CLSCompliant(true)]
	public class CommentReferencesSubjects : DslModeling::ElementLink
	{
		#region Constructors
		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		public CommentReferencesSubjects(Comment source, FlowElement target) : 
            base(source == null ? null : source.Partition,
                new DslModeling::RoleAssignment[] {
                        new DslModeling::RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, source),
                        new DslModeling::RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, target)},
                null)
		{
		}

		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		public CommentReferencesSubjects(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments)
			: 
            base(store == null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}

		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		public CommentReferencesSubjects(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: 
            base(store == null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		public CommentReferencesSubjects(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments)
			: 
            base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		public CommentReferencesSubjects(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: 
            base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		/// <summary>
		/// This value must stay identical to the DomainObjectId string on the class, because the
		/// store keys the relationship by it.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x41fa7e99, 0x48d9, 0x4c14, 0x95, 0xd0, 0xbd, 0x7e, 0xc3, 0x05, 0xce, 0xe9);
		/// <summary>
		/// DomainRole Id for the Comment role
		/// </summary>
		public static readonly System.Guid CommentDomainRoleId = new System.Guid(0xaace148e, 0x47e7, 0x4ad5, 0x8b, 0xfa, 0x00, 0xf2, 0x9c, 0x8a, 0x7d, 0xe7);
		/// <summary>
		/// DomainRole Id for the Subject role
		/// </summary>
		public static readonly System.Guid SubjectDomainRoleId = new System.Guid(0x4934be30, 0x8d8f, 0x40c1, 0x94, 0x6f, 0x06, 0x77, 0x0a, 0x4e, 0x85, 0x8a);

		#region CommentReferencesSubjects domain properties
		/// <summary>
		/// DomainRole Comment (as 'aace148e-47e7-4ad5-8bfa-00f29c8a7de7/CommentReferencesSubjects.Comment')
		/// </summary>
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Comment.PropertyDisplayName", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Comment.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("aace148e-47e7-4ad5-8bfa-00f29c8a7de7")]
		public virtual
		global::dorbevo.Modelling.ActivityDiagram.Comment Comment
		{

			[DebuggerStepThrough]
			get
			{
				// The as cast yields null when the role player is missing or is not a Comment.
				return ((DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.Comment));
			}

			[DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId, value);
			}
		}
		/// <summary>
		/// DomainRole Subject (as '4934be30-8d8f-40c1-946f-06770a4e858a/CommentReferencesSubjects.Subject')
		/// </summary>
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Subject.PropertyDisplayName", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Subject.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("4934be30-8d8f-40c1-946f-06770a4e858a")]
		public virtual
		global::dorbevo.Modelling.ActivityDiagram.FlowElement Subject
		{

			[DebuggerStepThrough]
			get
			{
				// The as cast yields null when the role player is missing or is not a FlowElement.
				return ((DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowElement));
			}

			[DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId, value);
			}
		}
		#endregion
		#region CommentReferencesSubjects domain role names
		/// <summary>
		/// Retrieve a collection of Comment via the Subject role.  This is a delegate role.
		/// </summary>
		[DebuggerStepThrough]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment> GetComments(global::dorbevo.Modelling.ActivityDiagram.FlowElement element)
		{
			// The collection is a live view keyed on the Subject role, so it lists the comments
			// that reference this element. Changes to it create or delete reference links.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment>(element, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of Subject via the Comment role.  This is a delegate role.
		/// </summary>
		[DebuggerStepThrough]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> GetSubjects(global::dorbevo.Modelling.ActivityDiagram.Comment element)
		{
			// The collection is a live view keyed on the Comment role, so it lists the elements
			// this comment refers to.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>(element, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of CommentReferencesSubjects via the Comment role.  This is a direct reference to the link roles.
		/// </summary>
		/// <param name="commentInstance">A role player reference of type global::dorbevo.Modelling.ActivityDiagram.Comment.</param>
		/// <returns>A typed read only collection of CommentReferencesSubjects</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> GetLinksToSubjects(global::dorbevo.Modelling.ActivityDiagram.Comment commentInstance)
		{
			   // The returned list holds the link objects, one per referenced subject link.
			   return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(commentInstance, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of CommentReferencesSubjects via the Subject role.  This is a direct reference to the link roles.
		/// </summary>
		/// <param name="subjectInstance">A role player reference of type global::dorbevo.Modelling.ActivityDiagram.FlowElement.</param>
		/// <returns>A typed read only collection of CommentReferencesSubjects</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> GetLinksToComments(global::dorbevo.Modelling.ActivityDiagram.FlowElement subjectInstance)
		{
			   // The returned list holds the link objects, one per referencing comment link.
			   return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(subjectInstance, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Get all the links of type global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects between a given source and target.
		/// </summary>
		/// <param name="source">Instance of the source of type global::dorbevo.Modelling.ActivityDiagram.Comment</param>
		/// <param name="target">Instance of the target to search for of type global::dorbevo.Modelling.ActivityDiagram.FlowElement</param>
		/// <returns>A read only collection of links of type global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects or an empty list</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> GetLinks(global::dorbevo.Modelling.ActivityDiagram.Comment source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// The result starts empty, so a comment with no links yields an empty collection.
			List<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> allLinks = new List<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>();
			IList<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(source, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
			foreach(CommentReferencesSubjects link in links)
			{
				global::dorbevo.Modelling.ActivityDiagram.FlowElement linkTarget = link.Subject;
				// Target must not be null, because Equals is called on it. Both roles are
				// ZeroMany, so the same comment may reference the same subject through several
				// links, and all of them are returned.
				if (target.Equals(linkTarget))
				{
					allLinks.Add(link); 
				}
			}
			return allLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the link of type global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects between a given source and target.
		/// </summary>
		/// <param name="source">Instance of the source of type global::dorbevo.Modelling.ActivityDiagram.Comment</param>
		/// <param name="target">Instance of the target to search for of type global::dorbevo.Modelling.ActivityDiagram.FlowElement</param>
		/// <returns>An instance of global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects or null</returns>
		[DebuggerStepThrough]
		public static  global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects GetLink(global::dorbevo.Modelling.ActivityDiagram.Comment source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			IList<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(source, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
			foreach(CommentReferencesSubjects link in links)
			{
				global::dorbevo.Modelling.ActivityDiagram.FlowElement linkTarget = link.Subject;
				// Target must not be null, because Equals is called on it. Only the first matching
				// link in store order is returned.
				if (target.Equals(linkTarget))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
	}
}
