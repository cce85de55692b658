namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Represents the link AssociationClassRelationship.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("4c744459-1d2f-477d-9439-5c3fe5cd0264")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class AssociationClassRelationship : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// AssociationClassRelationship domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x4c744459, 0x1d2f, 0x477d, new byte[] { 0x94, 0x39, 0x5c, 0x3f, 0xe5, 0xcd, 0x02, 0x64 });

		/// <summary>
		/// Creates link between a specified element and target.
		/// </summary>
		/// <param name="source">MultipleAssociation instance representing source of the current link.</param>
		/// <param name="target">ModelClass instance representing target of the current link.</param>
		public AssociationClassRelationship(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
			: base((source == null) ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(MultipleAssociationDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(AssociationClassDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Creates link between specified DomainRoles.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store == null) ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates link between specified DomainRoles and assigns values to attributes.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of custom property assignments for the element.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store == null) ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates link between specified DomainRoles.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates link between specified DomainRoles.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of custom property assignments for the element.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region MultipleAssociation domain role

		/// <summary>
		/// MultipleAssociation domain role Id.
		/// </summary>
		public static readonly System.Guid MultipleAssociationDomainRoleId = new System.Guid("90ce992e-3eb0-4b2a-a063-85f2f2051b62");

		/// <summary>
		/// This property returns MultipleAssociation which is a source for the current link.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("90ce992e-3eb0-4b2a-a063-85f2f2051b62")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="AssociationClass", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/MultipleAssociation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/MultipleAssociation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation MultipleAssociation
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the player of the MultipleAssociation role from the store, so the value
				// tracks undo and reassignment.
				return (MultipleAssociation)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link to another association without recreating it.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Method returns LinkedElement value of MultipleAssociation domain role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation GetMultipleAssociation(ModelClass element)
		{
			// Passes the role the given class plays, AssociationClass, and returns the association
			// at the other end. The as cast yields null when no link exists.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation;
		}

		/// <summary>
		/// Method sets new value of MultipleAssociation domain role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetMultipleAssociation(ModelClass element, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation newMultipleAssociation)
		{
			// Sets the one association for this class. Both roles have multiplicity One, so the
			// class's existing link is replaced rather than joined by a second one.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId, newMultipleAssociation);
		}

		#endregion		

		#region AssociationClass domain role

		/// <summary>
		/// AssociationClass domain role Id.
		/// </summary>
		public static readonly System.Guid AssociationClassDomainRoleId = new System.Guid("16812998-b5c5-4d81-ab3a-4e2d969383d9");

		/// <summary>
		/// This property returns ModelClass which is a target for the current link.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/AssociationClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/AssociationClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("16812998-b5c5-4d81-ab3a-4e2d969383d9")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="MultipleAssociation", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass AssociationClass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast is direct, so a player of another type throws instead of returning
				// null.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves the class end of this link in place.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId, value);
			}
		}

		/// <summary>
		/// Method returns LinkedElement value of ModelClass domain role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelClass GetAssociationClass(MultipleAssociation element)
		{
			// Passes the role the given association plays and returns the class at the other end,
			// or null when the association has no describing class.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;		}

		/// <summary>
		/// Method sets new value of ModelClass domain role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetAssociationClass(MultipleAssociation element, global::dorbevo.Modelling.ClassDiagrams.ModelClass newAssociationClass)
		{
			// Both ends have multiplicity One, so this replaces the association's existing
			// describing class instead of adding a second one.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId, newAssociationClass);
		}

		#endregion	

		#region LinkConnectedElementGetter

		/// <summary>
		/// Gets link of type AssociationClassRelationship for which specified MultipleAssociation is the MultipleAssociation property value.
		/// </summary>
		/// <param name="multipleAssociationInstance">A MultipleAssociation instance.</param>
		/// <returns>Link of type AssociationClassRelationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship GetLinkToAssociationClass(MultipleAssociation multipleAssociationInstance)
		{
			// Each end allows one link, so only the first entry is used. An empty result gives
			// null rather than throwing.
			IList<AssociationClassRelationship> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>(multipleAssociationInstance, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			// If the store ever held more than one link, the others would be silently ignored
			// here.
			return (links.Count > 0) ? links[0] : null;
		}

		/// <summary>
		/// Gets link of type AssociationClassRelationship for which specified ModelClass is the AssociationClass property value.
		/// </summary>
		/// <param name="associationClassInstance">A ModelClass instance.</param>
		/// <returns>Link of type AssociationClassRelationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship GetLinkToMultipleAssociation(ModelClass associationClassInstance)
		{
			// Looks up by the AssociationClass role, which the class plays; at most one link is
			// expected.
			IList<AssociationClassRelationship> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>(associationClassInstance, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId);
			// Gives null when the class describes no association.
			return (links.Count > 0) ? links[0] : null;
		}

		/// <summary>
		/// Gets links of type AssociationClassRelationship between specified MultipleAssociation and ModelClass.
		/// </summary>
		/// <param name="source">A MultipleAssociation which plays MultipleAssociation role.</param>
		/// <param name="target">A ModelClass instance which plays AssociationClass role.</param>
		/// <returns>List of links of type AssociationClassRelationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<AssociationClassRelationship> GetLinks(MultipleAssociation source, ModelClass target)
		{
			// Returns a list for the same signature shape as other relationships, although
			// multiplicity One leaves at most one entry in practice.
			List<AssociationClassRelationship> links = new List<AssociationClassRelationship>();
			// Target must not be null, because Equals is called on it for each candidate link.
			IList<AssociationClassRelationship> candidates = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<AssociationClassRelationship>(source, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			foreach(AssociationClassRelationship link in candidates)
			{
				// Keeps only the links whose class end is the target.
				if (target.Equals(link.AssociationClass))
				{
					links.Add(link);
				}
			}
			// Returned read-only so callers cannot change the collection.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets link of type AssociationClassRelationship between specified MultipleAssociation and ModelClass.
		/// </summary>
		/// <param name="source">A MultipleAssociation which plays MultipleAssociation role.</param>
		/// <param name="target">A ModelClass instance which plays AssociationClass role.</param>
		/// <returns>Link of type AssociationClassRelationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship GetLink(MultipleAssociation source, ModelClass target)
		{
			// Same search as GetLinks but stops at the first match, for callers that expect a
			// single link.
			IList<AssociationClassRelationship> candidates = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<AssociationClassRelationship>(source, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			foreach(AssociationClassRelationship link in candidates)
			{
				// Target must not be null; with no candidates the loop never runs and null is
				// returned.
				if (target.Equals(link.AssociationClass))
				{
					return link;
				}			
			}
			// Null means the two elements are not linked by this relationship.
			return null;
		}
		#endregion
	}
}
