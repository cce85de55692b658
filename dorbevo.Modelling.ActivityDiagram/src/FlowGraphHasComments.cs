#pragma warning disable 1591

using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	// Domain Relationship Instance: FlowGraphHasComments
	#region FlowGraphHasComments domain relationship
	/// <summary>
	/// Custom domain relationship.
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainObjectId("241f73ef-f536-4489-b9ec-43d8d4572be1")]
	[DslModeling::DomainRelationship(IsEmbedding=true)]
	[global::System.CLSCompliant(true)]
	public class FlowGraphHasComments : DslModeling::ElementLink
	{
		#region Constructor, domain relationship type, and role properties

		/// <summary>
		/// FlowGraphHasComments domain relationship id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x241f73ef, 0xf536, 0x4489, 0xb9, 0xec, 0x43, 0xd8, 0xd4, 0x57, 0x2b, 0xe1);
		#region FlowGraph domain role

		/// <summary>
		/// FlowGraph domain role id.
		/// </summary>
		public static readonly global::System.Guid FlowGraphDomainRoleId = new global::System.Guid(0x72c80675, 0xabb9, 0x4663, 0x87, 0xfe, 0x94, 0xf2, 0x67, 0xc4, 0x65, 0x62);
		#endregion
		#region Comment domain role

		/// <summary>
		/// Comment domain role id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x89c3b264, 0xeff0, 0x44dd, 0x89, 0xd3, 0x89, 0xc3, 0xa1, 0xb5, 0x14, 0x1c);
		#endregion
		/// <summary>
		/// Initializes a new instance of <see cref="FlowGraphHasComments"/>.
		/// </summary>
		public FlowGraphHasComments(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Comment target) :
			base(source != null ? source.Partition : null, new DslModeling::RoleAssignment[] { new DslModeling::RoleAssignment(FlowGraphDomainRoleId, source), new DslModeling::RoleAssignment(CommentDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="FlowGraphHasComments"/>.
		/// </summary>
		public FlowGraphHasComments(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments) :
			base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="FlowGraphHasComments"/>.
		/// </summary>
		public FlowGraphHasComments(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments) :
			base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="FlowGraphHasComments"/>.
		/// </summary>
		public FlowGraphHasComments(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments) :
			base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="FlowGraphHasComments"/>.
		/// </summary>
		public FlowGraphHasComments(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments) :
			base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Properties

		#region FlowGraph

		/// <summary>
		/// Gets or sets the role player for role FlowGraph
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/FlowGraph.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/FlowGraph.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("72c80675-abb9-4663-87fe-94f267c46562")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName="Comments", Multiplicity= DslModeling::Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/FlowGraph.PropertyDisplayName")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowGraph FlowGraph
		{
			// DebuggerStepThrough makes the debugger skip these accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the owning graph at the source end of this link; the cast throws
				// InvalidCastException for a player of another type.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowGraph)DslModeling::DomainRoleInfo.GetRolePlayer(this, FlowGraphDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link to a different owning graph; the comment itself stays the same
				// element.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, FlowGraphDomainRoleId, value);
			}
		}
		#endregion
		#region Comment

		/// <summary>
		/// Gets or sets the role player for role Comment
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/Comment.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("89c3b264-eff0-44dd-89d3-89c3a1b5141c")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName="FlowGraph", Multiplicity= DslModeling::Multiplicity.One, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/Comment.PropertyDisplayName", PropagatesDelete=true)]
		public virtual global::dorbevo.Modelling.ActivityDiagram.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the embedded comment at the target end of this link.
				return (global::dorbevo.Modelling.ActivityDiagram.Comment)DslModeling::DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Swaps which comment this link embeds.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, value);
			}
		}
		#endregion

		#endregion
		#region Role Instances
		/// <summary>
		/// FlowGraph element collection.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Not all elements generated need this accessor.")]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment> GetComments(global::dorbevo.Modelling.ActivityDiagram.FlowGraph element)
		{
			// element plays the FlowGraph role, so the collection holds the comments it embeds;
			// for a graph G owning C1 and C2, GetComments(G) yields C1 and C2.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment>(element, FlowGraphDomainRoleId);
		}
		/// <summary>
		/// Comment element.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Not all elements generated need this accessor.")]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraph GetFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Comment element)
		{
			// Uses the single-element lookup that fits the multiplicity of one; the as cast yields
			// null instead of throwing when the linked element is not a FlowGraph.
			return DslModeling::DomainRoleInfo.GetLinkedElement(element, CommentDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.FlowGraph;
		}
		/// <summary>
		/// Comment element.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Not all elements generated need this accessor.")]
		public static void SetFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Comment element, global::dorbevo.Modelling.ActivityDiagram.FlowGraph newFlowGraph)
		{
			// Uses the single-element setter that fits the multiplicity of one, so the comment
			// ends up with newFlowGraph as its owner.
			DslModeling::DomainRoleInfo.SetLinkedElement(element, CommentDomainRoleId, newFlowGraph);
		}
		#endregion
		#region GetLinks methods
		/// <summary>
		/// Returns a type-safe collection of links to the Comments.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> GetLinksToComments(global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphInstance)
		{
			// All embedding links from the graph to its comments, as link objects rather than
			// Comment elements.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(flowGraphInstance, FlowGraphDomainRoleId);
		}
		/// <summary>
		/// Returns a type-safe link to the FlowGraph or null if there is no such link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments GetLinkToFlowGraph(global::dorbevo.Modelling.ActivityDiagram.Comment commentInstance)
		{
			// Fetches the links of the comment on the Comment role; the multiplicity of one means
			// at most one is expected.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(commentInstance, CommentDomainRoleId);
			// A comment not yet attached to any graph has no link, so null is returned instead of
			// indexing an empty list.
			if (links.Count == 0)
			{
				return null;
			}
			// Takes the first link, which is the only one while the multiplicity holds.
			return links[0];
		}
		/// <summary>
		/// Returns a type-safe collection of links between the two specified elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> GetLinks(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Comment target)
		{
			// Collects all matches; since a comment has one owner, this list holds at most one
			// entry while the multiplicity holds.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> results = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>();
			// Scans the embedding links of source and keeps those whose Comment equals target.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> linksToTargets = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(source, FlowGraphDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments linkInstance in linksToTargets)
			{
				// Equals is called on target, so target must not be null whenever the graph has
				// comments.
				if (target.Equals(linkInstance.Comment))
				{
					results.Add(linkInstance);
				}
			}
			// Read-only view, empty when target is not embedded in source; for example
			// GetLinks(G1, C) is empty when C belongs to G2.
			return results.AsReadOnly();
		}
		/// <summary>
		/// Returns a type-safe first link between the two specified elements or null if there is no such link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments GetLink(global::dorbevo.Modelling.ActivityDiagram.FlowGraph source, global::dorbevo.Modelling.ActivityDiagram.Comment target)
		{
			// Same scan as GetLinks, returning at the first link whose Comment equals target.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> linksToTargets = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(source, FlowGraphDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments linkInstance in linksToTargets)
			{
				if (target.Equals(linkInstance.Comment))
				{
					// For a graph G owning C1 and C2, GetLink(G, C2) passes the C1 link and
					// returns the C2 link.
					return linkInstance;
				}
			}
			// target is not one of the comments embedded in source.
			return null;
		}
		#endregion
	}
	#endregion
}
