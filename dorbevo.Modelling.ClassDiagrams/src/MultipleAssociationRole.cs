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
	/// Represents the link MultipleAssociationRole.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("df82029b-2e45-4f64-9256-e274f20fdb16")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(AllowsDuplicates=true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class MultipleAssociationRole : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// MultipleAssociationRole domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid("df82029b-2e45-4f64-9256-e274f20fdb16");

		/// <summary>
		/// Creates link between a specified element and target.
		/// </summary>
		/// <param name="source">MultipleAssociation instance representing source of the current link.</param>
		/// <param name="target">ModelClass instance representing target of the current link.</param>
		public MultipleAssociationRole(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
			: base((source == null) ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(AssociationDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(TypeDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Creates link between specified DomainRoles.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public MultipleAssociationRole(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store == null) ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates link between specified DomainRoles and assigns values to attributes.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of custom property assignments for the element.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public MultipleAssociationRole(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store == null) ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates link between specified DomainRoles.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public MultipleAssociationRole(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates link between specified DomainRoles.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of custom property assignments for the element.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public MultipleAssociationRole(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Association domain role

		/// <summary>
		/// Association domain role Id.
		/// </summary>
		public static readonly System.Guid AssociationDomainRoleId = new System.Guid(0x3bd143e3, 0x67e2, 0x4b6b, new byte[] { 0xb3, 0x09, 0x4b, 0x4f, 0x94, 0x88, 0xc2, 0x65 });

		/// <summary>
		/// This property returns MultipleAssociation which is a source for the current link.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("3bd143e3-67e2-4b6b-b309-4b4f9488c265")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Types", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Association.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Association.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation Association
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the player of the Association role from the store rather than a field, so
				// the value reflects undo, redo and any reassignment of the link's source.
				return (MultipleAssociation)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the role player moves this existing link to another association
				// instead of deleting it and creating a new one.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the MultipleAssociations linked to the specified ModelClass.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<MultipleAssociation> GetMultipleAssociations(ModelClass element)
		{
			// The role id passed is the one the given class plays, Type; the collection then
			// yields the players at the opposite end. Because the relationship allows duplicates,
			// the same association can appear once per link.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<MultipleAssociation>(element, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId);
		}

		#endregion	

		#region Type domain role

		/// <summary>
		/// Type domain role Id.
		/// </summary>
		public static readonly System.Guid TypeDomainRoleId = new System.Guid(0x03587c0c, 0x259b, 0x46eb, new byte[] { 0x85, 0x1c, 0xfa, 0xdc, 0xfa, 0x84, 0x25, 0x40 });

		/// <summary>
		/// This property returns ModelClass which is a target for the current link.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("03587c0c-259b-46eb-851c-fadcfa842540")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Type.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Type.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="MultipleAssociations", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast is direct, so a player that is not a ModelClass throws rather than
				// returning null.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigns the class end of this link in place; the Association end and the
				// link's own properties stay as they are.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the ModelClasses linked to the specified MultipleAssociation.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelClass> GetTypes(MultipleAssociation element)
		{
			// Passes AssociationDomainRoleId, the role the given association plays, and yields the
			// classes at the other end. With duplicate links allowed, a class linked twice to the
			// same association appears twice.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelClass>(element, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId);
		}

		#endregion	

		#region Multiplicity domain property code

		/// <summary>
		/// Multiplicity domain property Id.
		/// </summary>
		public static readonly System.Guid MultiplicityDomainPropertyId = new System.Guid("d68491bb-52b7-4e87-ac33-c5a1dd6162c7");

		/// <summary>
		/// Auxiliary class containing most of property-related logic. Use this class to set event handlers or custom property descriptors.
		/// </summary>
		internal sealed class MultiplicityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole, global::dorbevo.Modelling.ClassDiagrams.Multiplicity>
		{
			/// <summary>
			/// The constructor is private so Instance is the only handler; the getters, setters and
			/// the framework all share it.
			/// </summary>
			private MultiplicityPropertyHandler()
			{
			}

			/// <summary>
			/// Property handler singleton.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityPropertyHandler();

			/// <summary>
			/// Property GUID.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Ties this handler to the Multiplicity property; the id equals the
					// DomainObjectId on the Multiplicity property below.
					return global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Returns value of MultipleAssociationRole.Multiplicity property.
			/// </summary>
			public sealed override global::dorbevo.Modelling.ClassDiagrams.Multiplicity GetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element)
			{
				// Reads the backing field directly; no change events fire on reads.
				if (element == null)
					throw new ArgumentNullException("element");
				return element.multiplicityPropertyStorage;
			}
			
			/// <summary>
			/// Sets value of MultipleAssociationRole.Multiplicity property.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element, global::dorbevo.Modelling.ClassDiagrams.Multiplicity newValue)
			{
				if (element == null)
					throw new ArgumentNullException("element");
				global::dorbevo.Modelling.ClassDiagrams.Multiplicity oldValue = this.GetValue(element);
				// An assignment equal to the current value returns early: no ValueChanging or
				// ValueChanged is raised, so nothing listening to those events sees a change.
				if (newValue != oldValue)
				{
					// The order matters: ValueChanging sees the old stored value, the field is
					// written, and ValueChanged runs only after the new value is in place.
					this.ValueChanging(element, oldValue, newValue);
					element.multiplicityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#pragma warning disable 169
		/// <summary>
		/// Backing field for Multiplicity. Writes are expected to go through
		/// MultiplicityPropertyHandler so that change notifications run.
		/// </summary>
		private global::dorbevo.Modelling.ClassDiagrams.Multiplicity multiplicityPropertyStorage;
		#pragma warning restore 169

		/// <summary>
		/// Returns value of Multiplicity attribute/domain property.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(global::dorbevo.Modelling.ClassDiagrams.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d68491bb-52b7-4e87-ac33-c5a1dd6162c7")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Multiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Multiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public global::dorbevo.Modelling.ClassDiagrams.Multiplicity Multiplicity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the field without the handler; only the setter is routed through it.
				return this.multiplicityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routes through the handler so that an unchanged value is ignored and a real
				// change raises both events.
				global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion

		#region RoleName domain property code

		/// <summary>
		/// RoleName domain property Id.
		/// </summary>
		public static readonly System.Guid RoleNameDomainPropertyId = new System.Guid("5f511656-9295-4773-83e7-222581323339");

		/// <summary>
		/// Auxiliary class containing most of property-related logic. Use this class to set event handlers or custom property descriptors.
		/// </summary>
		internal sealed class RoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole, string>
		{
			private RoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// Property handler singleton.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNamePropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNamePropertyHandler();

			/// <summary>
			/// Property GUID.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Ties this handler to the RoleName property; the id equals the DomainObjectId
					// on the RoleName property below.
					return global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNameDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Returns value of MultipleAssociationRole.RoleName property.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element)
			{
				if (element == null)
					throw new ArgumentNullException("element");
				// Reads the field directly, which may return null if null was assigned through the
				// setter.
				return element.roleNamePropertyStorage;
			}
			
			/// <summary>
			/// Sets value of MultipleAssociationRole.RoleName property.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element, string newValue)
			{
				if (element == null)
					throw new ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// String inequality compares content, so assigning an equal string held in another
				// instance raises no events. Null and the empty string count as different, so
				// switching between them does raise events.
				if (newValue != oldValue)
				{
					// ValueChanging sees the old value, then the field is written, then
					// ValueChanged runs after the new value is stored.
					this.ValueChanging(element, oldValue, newValue);
					element.roleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#pragma warning disable 169
		/// <summary>
		/// Starts as the empty string, matching the DefaultValue("") on RoleName, so a new link
		/// holds the default rather than null.
		/// </summary>
		private string roleNamePropertyStorage = global::System.String.Empty;
		#pragma warning restore 169

		/// <summary>
		/// Returns value of RoleName attribute/domain property.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("5f511656-9295-4773-83e7-222581323339")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/RoleName.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/RoleName.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string RoleName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the field without the handler; only the setter is routed through it.
				return this.roleNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler so that an unchanged name is skipped and a real change
				// raises both events.
				global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		

		#endregion	

		#region LinkConnectedElementGetter

		/// <summary>
		/// Gets links of type MultipleAssociationRole for which specified MultipleAssociation is the Association property value.
		/// </summary>
		/// <param name="associationInstance">A MultipleAssociation instance.</param>
		/// <returns>List of links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<MultipleAssociationRole> GetLinksToTypes(MultipleAssociation associationInstance)
		{
			// Returns every link in which this association plays the Association role. It may hold
			// several links to the same class, because duplicates are allowed.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<MultipleAssociationRole>(associationInstance, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId);
		}

		/// <summary>
		/// Gets links of type MultipleAssociationRole for which specified ModelClass is the Type property value.
		/// </summary>
		/// <param name="typeInstance">A ModelClass instance.</param>
		/// <returns>List of links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<MultipleAssociationRole> GetLinksToMultipleAssociations(ModelClass typeInstance)
		{
			// Returns every link in which this class plays the Type role, including repeated links
			// to the same association.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<MultipleAssociationRole>(typeInstance, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId);
		}

		/// <summary>
		/// Gets links of type MultipleAssociationRole between specified MultipleAssociation and ModelClass.
		/// </summary>
		/// <param name="source">A MultipleAssociation which plays Association role.</param>
		/// <param name="target">A ModelClass instance which plays Type role.</param>
		/// <returns>List of links of type MultipleAssociationRole.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<MultipleAssociationRole> GetLinks(MultipleAssociation source, ModelClass target)
		{
			// A list rather than a single link, because AllowsDuplicates lets one association link
			// to one class more than once. Example: two links from A to C give a list of two.
			List<MultipleAssociationRole> links = new List<MultipleAssociationRole>();
			// Only the source's own links are searched. Target must not be null, since Equals is
			// called on it for each candidate.
			IList<MultipleAssociationRole> candidates = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<MultipleAssociationRole>(source, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId);
			foreach(MultipleAssociationRole link in candidates)
			{
				// Compares using the target's Equals, so with no candidates the method returns an
				// empty list without calling it.
				if (target.Equals(link.Type))
				{
					links.Add(link);
				}
			}
			// The list is wrapped read-only; callers cannot add or remove links through it.
			return links.AsReadOnly();
		}

		#endregion
	}
}
