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
	/// Relationship: ObjectFlow
	/// </summary>
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectFlow.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectFlow.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainRelationship()]
	[DslModeling::DomainObjectId("0b95ee79-3a4a-492c-a2ca-375e189779b8")]
	[global::System.CLSCompliant(true)]
	public class ObjectFlow : DslModeling::ElementLink
	{
		#region Constructors
		/// <summary>
		/// ObjectFlow domain relationship constructor.
		/// </summary>
		public ObjectFlow(ObjectFlowElement source, ObjectFlowElement target) : 
            base(source == null ? null : source.Partition,
                new DslModeling::RoleAssignment[] {
                        new DslModeling::RoleAssignment(ObjectFlow.ObjectFlowToDomainRoleId, source),
                        new DslModeling::RoleAssignment(ObjectFlow.ObjectFlowFromDomainRoleId, target)},
                null)
		{
		}

		/// <summary>
		/// ObjectFlow domain relationship constructor.
		/// </summary>
		public ObjectFlow(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments)
			: 
            base(store == null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ObjectFlow domain relationship constructor.
		/// </summary>
		public ObjectFlow(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: 
            base(store == null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ObjectFlow domain relationship constructor.
		/// </summary>
		public ObjectFlow(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments)
			: 
            base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ObjectFlow domain relationship constructor.
		/// </summary>
		public ObjectFlow(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: 
            base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		/// <summary>
		/// This value must stay identical to the DomainObjectId string on the class. Saved models
		/// refer to the relationship by it.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x0b95ee79, 0x3a4a, 0x492c, 0xa2, 0xca, 0x37, 0x5e, 0x18, 0x97, 0x79, 0xb8);
		/// <summary>
		/// DomainRole Id for the ObjectFlowTo role
		/// </summary>
		public static readonly System.Guid ObjectFlowToDomainRoleId = new System.Guid(0x4a576cbe, 0x1027, 0x4a26, 0x9d, 0x51, 0x27, 0x61, 0xcb, 0x5d, 0xf3, 0x6c);
		/// <summary>
		/// DomainRole Id for the ObjectFlowFrom role
		/// </summary>
		public static readonly System.Guid ObjectFlowFromDomainRoleId = new System.Guid(0x61d2c03e, 0x53e5, 0x4b4f, 0x81, 0xa6, 0x4f, 0x19, 0x2a, 0xdc, 0xbf, 0x68);
		#region ObjectFlow domain properties
		/// <summary>
		/// DomainRole ObjectFlowTo (as '4a576cbe-1027-4a26-9d51-2761cb5df36c/ObjectFlow.ObjectFlowTo')
		/// </summary>
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName = "ObjectFlowFrom", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowTo.PropertyDisplayName", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowTo.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowTo.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("4a576cbe-1027-4a26-9d51-2761cb5df36c")]
		public virtual
		global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement ObjectFlowTo
		{

			[DebuggerStepThrough]
			get
			{
				// The as cast yields null when the role player is missing.
				return ((DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement));
			}

			[DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId, value);
			}
		}
		/// <summary>
		/// DomainRole ObjectFlowFrom (as '61d2c03e-53e5-4b4f-81a6-4f192adcbf68/ObjectFlow.ObjectFlowFrom')
		/// </summary>
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName = "ObjectFlowTo", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowFrom.PropertyDisplayName", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowFrom.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowFrom.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("61d2c03e-53e5-4b4f-81a6-4f192adcbf68")]
		public virtual
		global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement ObjectFlowFrom
		{

			[DebuggerStepThrough]
			get
			{
				// The as cast yields null when the role player is missing.
				return ((DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId) as global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement));
			}

			[DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId, value);
			}
		}
		#endregion
		#region ObjectFlow domain role names
		/// <summary>
		/// Retrieve a collection of ObjectFlowElement via the ObjectFlowFrom role.  This is a delegate role.
		/// </summary>
		[DebuggerStepThrough]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement> GetObjectFlowTo(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement element)
		{
			// Keyed on the ObjectFlowFrom role, so this returns the elements reached from this
			// element through its ObjectFlowFrom-side links. It is a live view, and changes create
			// or delete links.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>(element, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of ObjectFlowElement via the ObjectFlowTo role.  This is a delegate role.
		/// </summary>
		[DebuggerStepThrough]
		public static DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement> GetObjectFlowFrom(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement element)
		{
			// Keyed on the ObjectFlowTo role. It is the mirror of GetObjectFlowTo, and changes to
			// it create or delete links.
			return new DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>(element, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of ObjectFlow via the ObjectFlowTo role.  This is a direct reference to the link roles.
		/// </summary>
		/// <param name="objectFlowToInstance">A role player reference of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement.</param>
		/// <returns>A typed read only collection of ObjectFlow</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> GetLinksToObjectFlowFrom(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement objectFlowToInstance)
		{
			   // Returns links where the given element plays ObjectFlowTo, which is the side the
			   // constructor's source argument takes.
			   return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>(objectFlowToInstance, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
		}
		/// <summary>
		/// Retrieve a collection of ObjectFlow via the ObjectFlowFrom role.  This is a direct reference to the link roles.
		/// </summary>
		/// <param name="objectFlowFromInstance">A role player reference of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement.</param>
		/// <returns>A typed read only collection of ObjectFlow</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> GetLinksToObjectFlowTo(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement objectFlowFromInstance)
		{
			   // Returns links where the given element plays ObjectFlowFrom.
			   return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>(objectFlowFromInstance, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId);
		}

		/// <summary>
		/// Get all the links of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlow between a given source and target.
		/// </summary>
		/// <param name="source">Instance of the source of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement</param>
		/// <param name="target">Instance of the target to search for of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement</param>
		/// <returns>A read only collection of links of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlow or an empty list</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> GetLinks(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement target)
		{
			// The result starts empty, so a source with no links yields an empty collection. Both
			// ends have the same type, so source and target may be the same element.
			List<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> allLinks = new List<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>();
			IList<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>(source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
			foreach(ObjectFlow link in links)
			{
				global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement linkTarget = link.ObjectFlowFrom;
				// Target must not be null, because Equals is called on it. The search starts at
				// source's ObjectFlowTo-role links and compares against the ObjectFlowFrom player,
				// which matches the role order used by the two-element constructor.
				if (target.Equals(linkTarget))
				{
					allLinks.Add(link); 
				}
			}
			return allLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the link of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlow between a given source and target.
		/// </summary>
		/// <param name="source">Instance of the source of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement</param>
		/// <param name="target">Instance of the target to search for of type global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement</param>
		/// <returns>An instance of global::dorbevo.Modelling.ActivityDiagram.ObjectFlow or null</returns>
		[DebuggerStepThrough]
		public static  global::dorbevo.Modelling.ActivityDiagram.ObjectFlow GetLink(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement target)
		{
			IList<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>(source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
			foreach(ObjectFlow link in links)
			{
				global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement linkTarget = link.ObjectFlowFrom;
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
