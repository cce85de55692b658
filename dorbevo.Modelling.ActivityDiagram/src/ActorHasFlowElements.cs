using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using System;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// DomainRelationship (relationship) ActorHasFlowElements
	/// The relationship between Actor and FlowElement
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainObjectId("91b43133-04b9-40dd-81ae-68ac7dd81352")]
	[DslModeling::DomainRelationship(IsEmbedding = true)]
	public class ActorHasFlowElements : DslModeling::ElementLink
	{
	
	
		/// <summary>
		/// ActorHasFlowElements domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x91b43133, 0x04b9, 0x40dd, 0x81, 0xae, 0x68, 0xac, 0x7d, 0xd8, 0x13, 0x52);
	
		/// <summary>
		/// Constructor which accepts the source and target elements.
		/// This is used when creating a new instance of the relationship. To get an instance
		/// of this type, <see cref="M:Microsoft.VisualStudio.Modeling.Store.ElementFactory.CreateElementLink(Microsoft.VisualStudio.Modeling.DomainRelationshipInfo,Microsoft.VisualStudio.Modeling.RoleAssignment[])" /> must be called.
		/// </summary>
		/// <param name="source">The source of the relationship instance.</param>
		/// <param name="target">The target of the relationship instance.</param>
		public ActorHasFlowElements(global::dorbevo.Modelling.ActivityDiagram.Actor source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target) :
				base((((DslModeling::ModelElement)(source))!=null) ? ((DslModeling::ModelElement)(source)).Partition : null, new DslModeling::RoleAssignment[]{new DslModeling::RoleAssignment(ActorDomainRoleId, source), new DslModeling::RoleAssignment(FlowElementDomainRoleId, target)}, null)
		{
		}
	
		/// <summary>
		/// A Link constructor which takes parameters of all domain roles.
		/// We expect that only the framework will construct Link objects,
		/// but we must expose a constructor with this signature.
		/// </summary>
		/// <param name="store">The <see cref="T:Microsoft.VisualStudio.Modeling.Store" /> in which the relationship should be created.</param>
		/// <param name="roleAssignments">Role assignments which describe the relationship.</param>
		/// <remarks>We expect that only the framework will construct Link objects,  but we must expose a constructor with this signature.</remarks>
		public ActorHasFlowElements(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments) :
				base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// A Link constructor which takes parameters of all domain roles, and all properties.
		/// We expect that only the framework will construct Link objects,
		/// but we must expose a constructor with this signature.
		/// </summary>
		/// <param name="store">The <see cref="T:Microsoft.VisualStudio.Modeling.Store" /> in which the relationship should be created.</param>
		/// <param name="roleAssignments">Role assignments which describe the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>
		public ActorHasFlowElements(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments) :
				base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// A Link constructor which takes parameters of all domain roles.
		/// We expect that only the framework will construct Link objects, 
		/// but we must expose a constructor with this signature.
		/// </summary>
		/// <param name="partition">The partition in which the relationship should be created.</param>
		/// <param name="roleAssignments">Role assignments which describe the relationship.</param>
		public ActorHasFlowElements(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments) :
				base(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// A Link constructor which takes parameters of all domain roles, and all properties.
		/// We expect that only the framework will construct Link objects, 
		/// but we must expose a constructor with this signature.
		/// </summary>
		/// <param name="partition">The partition in which the relationship should be created.</param>
		/// <param name="roleAssignments">Role assignments which describe the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>
		public ActorHasFlowElements(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments) :
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#region Domain Properties
		#endregion
	
		#region Domain Roles
	
		#region Actor domain role
	
		/// <summary>
		/// DomainRole Actor
		/// </summary>
		public static readonly global::System.Guid ActorDomainRoleId = new global::System.Guid(0x56870e13, 0xd918, 0x459f, 0x88, 0xd4, 0xd7, 0x79, 0xaf, 0xaa, 0x6b, 0xd6);
	
		/// <summary>
		/// Returns the <see cref="Actor"/> instance playing the <see cref="ActorHasFlowElements/Actor" /> domain role.
		/// This is accessed through the <see cref="M:Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(Microsoft.VisualStudio.Modeling.ElementLink,System.Guid)" />
		/// method on <see cref="T:Microsoft.VisualStudio.Modeling.DomainRoleInfo" />. The <see cref="M:Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(Microsoft.VisualStudio.Modeling.ElementLink,System.Guid,Microsoft.VisualStudio.Modeling.ModelElement)" />
		/// method is used to set the role player.
		/// The class which exposes this role is <see cref="Actor"/>.
		/// </summary>
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/Actor.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/Actor.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("56870e13-d918-459f-88d4-d779afaa6bd6")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName="FlowElements", PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/Actor.PropertyDisplayName", Multiplicity=DslModeling::Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.ActivityDiagram.Actor Actor
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// There is no backing field; the Actor end is read from the store through the role
				// id.
				return (global::dorbevo.Modelling.ActivityDiagram.Actor)DslModeling::DomainRoleInfo.GetRolePlayer(this, ActorDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the Actor end moves this link, and with it the embedded flow element,
				// under a different actor. Changes to the store need an open transaction.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, ActorDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns the related instance(s) of <see cref="Actor" /> for a given
		/// <see cref="ActorHasFlowElements/FlowElement" />.
		/// </summary>
		/// <param name="element">The <see cref="FlowElement"/> instance whose related instance(s) of type <see cref="Actor" /> are returned.</param>
		/// <returns>An instance of <see cref="Actor" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.Actor GetActor(global::dorbevo.Modelling.ActivityDiagram.FlowElement element)
		{
			// The lookup goes from the flow element's side of the link. That role has multiplicity
			// One, so there is at most one actor, and the cast with as gives null when no actor is
			// linked.
			return DslModeling::DomainRoleInfo.GetLinkedElement(element, ActorHasFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.Actor;
		}

		/// <summary>
		/// Sets the related instance of <see cref="Actor" /> for a given <see cref="ActorHasFlowElements/FlowElement" />.
		/// </summary>
		/// <param name="element">The <see cref="FlowElement"/> instance whose related instance is to be set.</param>
		/// <param name="newActor">The <see cref="Actor" /> instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetActor(global::dorbevo.Modelling.ActivityDiagram.FlowElement element, global::dorbevo.Modelling.ActivityDiagram.Actor newActor)
		{
			// Keyed on the flow element's role because that side has multiplicity One. The element
			// is given a single owning actor, and any link it already has is replaced.
			DslModeling::DomainRoleInfo.SetLinkedElement(element, ActorHasFlowElements.FlowElementDomainRoleId, newActor);
		}
	
		#endregion
		
		#region FlowElement domain role
	
		/// <summary>
		/// DomainRole FlowElement
		/// </summary>
		public static readonly global::System.Guid FlowElementDomainRoleId = new global::System.Guid(0x24A3c8a5, 0x69a3, 0x4ee6, 0x85, 0x84, 0xe6, 0x74, 0x0c, 0xa7, 0x88, 0x0e);
	
		/// <summary>
		/// Returns the <see cref="FlowElement"/> instance playing the <see cref="ActorHasFlowElements/FlowElement" /> domain role.
		/// This is accessed through the <see cref="M:Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(Microsoft.VisualStudio.Modeling.ElementLink,System.Guid)" />
		/// method on <see cref="T:Microsoft.VisualStudio.Modeling.DomainRoleInfo" />. The <see cref="M:Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(Microsoft.VisualStudio.Modeling.ElementLink,System.Guid,Microsoft.VisualStudio.Modeling.ModelElement)" />
		/// method is used to set the role player.
		/// The class which exposes this role is <see cref="FlowElement"/>.
		/// </summary>
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/FlowElement.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/FlowElement.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("24a3c8a5-69a3-4ee6-8584-e6740ca7880e")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName="Actor", PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements/FlowElement.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=DslModeling::Multiplicity.One)]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowElement FlowElement
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Read through FlowElementDomainRoleId. This is the embedded end, which has
				// PropagatesDelete and PropagatesCopy set, so deleting or copying the actor
				// carries this element along.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowElement)DslModeling::DomainRoleInfo.GetRolePlayer(this, FlowElementDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replaces the flow element at the embedded end of this link; the actor end is
				// left unchanged.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, FlowElementDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns an instance of the LinkedElementCollection for all elements related to the <see cref="ActorHasFlowElements/Actor" /> role.
		/// To get an instance of <see cref="LinkedElementCollection" /> the <see cref="M:Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetAllLinkedElements(Microsoft.VisualStudio.Modeling.ModelElement,System.Guid)" />
		/// method must be called.
		/// </summary>
		/// <param name="element">The <see cref="Actor"/> instance whose related elements are returned.</param>
		/// <returns>An instance of the <see cref="LinkedElementCollection"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> GetFlowElements(global::dorbevo.Modelling.ActivityDiagram.Actor element)
		{
			// Built on the actor and its own role id, so the collection lists the elements at the
			// opposite, FlowElement end. A new wrapper is created on each call.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>(element, ActorDomainRoleId);
		}
	
		#endregion
		
		#endregion
	
		/// <summary>
		/// Returns a list of links of type <see cref="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements" /> for a given role of type <see cref="dorbevo.Modelling.ActivityDiagram.Actor" />.
		/// </summary>
		/// <param name="actorInstance">The <see cref="dorbevo.Modelling.ActivityDiagram.Actor" /> instance for which the collection is to be returned.</param>
		/// <returns>An instance of <see cref="System.Collections.ObjectModel.ReadOnlyCollection&lt;T&gt;" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> GetLinksToFlowElements(global::dorbevo.Modelling.ActivityDiagram.Actor actorInstance)
		{
			// Returns every link that has this actor at the source end. An actor with no flow
			// elements gives an empty collection, not null.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(actorInstance, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId);
		}
		/// <summary>
		/// Returns a link of type <see cref="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements" /> for a given role of type <see cref="dorbevo.Modelling.ActivityDiagram.FlowElement" />.
		/// </summary>
		/// <param name="flowElementInstance">The <see cref="dorbevo.Modelling.ActivityDiagram.FlowElement" /> instance for which the link is to be returned.</param>
		/// <returns>The first instance (if any) of <see cref="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements GetLinkToActor(global::dorbevo.Modelling.ActivityDiagram.FlowElement flowElementInstance)
		{
			// Queried from the flow element's end. Because that role has multiplicity One, the
			// list normally holds zero or one link.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(flowElementInstance, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.FlowElementDomainRoleId);
			// Null means the flow element has no owning actor link. If several exist, only the
			// first is returned.
			return (links.Count == 0) ? null : links[0];
		}
		/// <summary>
		/// Returns a list of links of type <see cref="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements" /> for given role instances.
		/// </summary>
		/// <param name="source">The source <see cref="dorbevo.Modelling.ActivityDiagram.Actor" /> instance for which the link is to be returned.</param>
		/// <param name="target">The target <see cref="dorbevo.Modelling.ActivityDiagram.FlowElement" /> instance for which the link is to be returned.</param>
		/// <returns>An instance of <see cref="System.Collections.ObjectModel.ReadOnlyCollection&lt;T&gt;" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> GetLinks(global::dorbevo.Modelling.ActivityDiagram.Actor source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// Scans the actor's links rather than the target's, so the cost grows with the number
			// of flow elements the actor owns.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> allLinks = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(source, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId);
			foreach(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements link in links)
			{
				// Equals is called on target, so target must be non-null whenever the actor has at
				// least one link. Matching uses the flow element's own equality.
				if (target.Equals(link.FlowElement))
				{
					allLinks.Add(link);
				}
			}
			// The result is read-only and empty when no link joins the two elements.
			return allLinks.AsReadOnly();
		}
		/// <summary>
		/// Returns a link of type <see cref="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements" /> for given role instances.
		/// </summary>
		/// <param name="source">The source <see cref="dorbevo.Modelling.ActivityDiagram.Actor" /> instance for which the link is to be returned.</param>
		/// <param name="target">The target <see cref="dorbevo.Modelling.ActivityDiagram.FlowElement" /> instance for which the link is to be returned.</param>
		/// <returns>First instance (if any) of the <see cref="dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements" />.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements GetLink(global::dorbevo.Modelling.ActivityDiagram.Actor source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements>(source, global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements.ActorDomainRoleId);
			foreach(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements link in links)
			{
				// Same precondition as GetLinks: a null target fails here if the actor has any
				// links.
				if (target.Equals(link.FlowElement))
				{
					// Stops at the first match; any further links between the same pair are
					// ignored.
					return link;
				}
			}
			// Null when the actor owns no link to this flow element, including when the actor has
			// no links at all.
			return null;
		}
	}
}
