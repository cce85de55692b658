using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	#region PersistentObject domain class

	/// <summary>
	/// MetaClass for PersistentObject.
	/// </summary>
	[DescriptionResource("dratenix.Dsl.PersistentObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.PersistentObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	#region Attributes
	[CLSCompliant(true)]
	[DomainObjectId("1633fc83-9b59-4f8c-8a4b-86ad4e8ec0ea")]
	#endregion
	public class PersistentObject : PersistentObjectBase
	{
		#region Constructor, domain class Id

		/// <summary>
		/// PersistentObject domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x1633fc83, 0x9b59, 0x4f8c, 0x8a, 0x4b, 0x86, 0xad, 0x4e, 0x8e, 0xc0, 0xea);

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObject"/>.
		/// </summary>
		/// <param name="store">Store where instance of <see cref="PersistentObject"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance is created.</param>
		public PersistentObject(Store store, params PropertyAssignment[] propertyAssignments)
			: 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObject"/>.
		/// </summary>
		/// <param name="partition">Partition where instance of <see cref="PersistentObject"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance is created.</param>
		public PersistentObject(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
    #region Collections
		/// <summary>
		/// Provides strongly typed access to the AssociatedTargets collection.
		/// </summary>
		/// <value>LinkedElementCollection</value>
		public virtual LinkedElementCollection<global::dratenix.Dsl.PersistentObject> AssociatedTargets
		{
			[DebuggerStepThrough]
			get
			{
				// In Association, this object is the source, so these are the objects it points
				// to. Unlike Targets on the base class, this collection can be changed.
				return new LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(this, global::dratenix.Dsl.Association.SourceDomainRoleId);
			}
		}
		/// <summary>
		/// Provides strongly typed access to the AssociatedSources collection.
		/// </summary>
		/// <value>LinkedElementCollection</value>
		public virtual LinkedElementCollection<global::dratenix.Dsl.PersistentObject> AssociatedSources
		{
			[DebuggerStepThrough]
			get
			{
				// The role is reversed from AssociatedTargets: the elements returned are the
				// Association sources that point at this object.
				return new LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(this, global::dratenix.Dsl.Association.TargetDomainRoleId);
			}
		}
		/// <summary>
		/// Provides strongly typed access to the Subclasses collection.
		/// </summary>
		/// <value>LinkedElementCollection</value>
		public virtual LinkedElementCollection<global::dratenix.Dsl.PersistentObject> Subclasses
		{
			[DebuggerStepThrough]
			get
			{
				// This object is in the superclass role, so the elements returned are its direct
				// subclasses, not all of its descendants.
				return new LinkedElementCollection<global::dratenix.Dsl.PersistentObject>(this, global::dratenix.Dsl.Generalization.SuperclassDomainRoleId);
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets and sets the value of the Superclass ExternalReference.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObject
		Superclass
		{
			[DebuggerStepThrough]
			get
			{
				// At most one superclass is read through the subclass role; a missing link, or an
				// element of another type, gives null.
				return DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.Generalization.SubclassDomainRoleId) as global::dratenix.Dsl.PersistentObject;
			}
			[DebuggerStepThrough]
			set
			{
				// Setting the value replaces the current Generalization link for this subclass;
				// assigning null removes it.
				DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.Generalization.SubclassDomainRoleId, value);
			}
		}

		#endregion
#region Path

		public virtual global::dratenix.Dsl.PersistentObjectModel
		PersistentObjectModel
		{
			[DebuggerStepThrough]
			get
			{
				// This gives the model that contains this object through
				// PersistentObjectModelHasPersistentObjects, or null when the object is not
				// embedded in a model.
				return DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
			}
			[DebuggerStepThrough]
			set
			{
				// Assigning a model re-parents the object through the embedding link; null
				// detaches it.
				DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, value);
			}
		}
		#endregion
		#region Collections
		/// <summary>
		/// LinkedElementCollection wrapper of the ContainedSources collection.
		/// </summary>
		public virtual LinkedElementCollection<PersistentObjectBase> ContainedSources
		{
			[DebuggerStepThrough]
			get
			{
				// This is the reverse of ContainedTargets: the containers of this object, which
				// may be any PersistentObjectBase.
				return new LinkedElementCollection<PersistentObjectBase>(this, global::dratenix.Dsl.Containment.TargetDomainRoleId);
			}
		}
		#endregion
	}
	#endregion

}
