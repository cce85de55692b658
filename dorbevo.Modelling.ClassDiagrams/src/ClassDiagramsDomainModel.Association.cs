namespace dorbevo.Modelling.ClassDiagrams
{
	#region Association domain class

	/// <summary>
	/// DomainRelationship 'Association'.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("a26f6a87-7a92-486e-9fb2-87c0e062eb8a")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(AllowsDuplicates=true)]
	public class Association : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain relationship id

		/// <summary>
		/// Association domain relationship id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa26f6a87, 0x7a92, 0x486e, 0x9f, 0xb2, 0x87, 0xc0, 0xe0, 0x62, 0xeb, 0x8a);

		/// <summary>
		/// Association domain relationship constructor.
		/// </summary>
		public Association(ModelClass source, ModelClass target)
			: base((source != null) ? source.Partition : null, new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SourceDomainRoleId, source),
			 					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(TargetDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// Association domain relationship constructor.
		/// </summary>
		public Association(
				Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base ((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Association domain relationship constructor.
		/// </summary>
		public Association(
				Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base ((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Association domain relationship constructor.
		/// </summary>
		public Association(
				Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base (partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Association domain relationship constructor.
		/// </summary>
		public Association(
				Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base (partition, roleAssignments, propertyAssignments)
		{
		}


		#endregion

		#region Domain roles

		/// <summary>
		/// DomainRole 'Source' Id.
		/// </summary>
		public static readonly global::System.Guid SourceDomainRoleId = new global::System.Guid(0xD2531C9B, 0x006B, 0x4AB7, 0x9D, 0xCE, 0xB8, 0x68, 0x0A, 0x77, 0x86, 0xAC);

		/// <summary>
		/// Implementation of Source DomainRole accessor methods. Instances of the
		/// Association domain relationship should access the
		/// Source DomainRole using this property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("d2531c9b-006b-4ab7-9dce-b8680a7786ac")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/Source.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/Source.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName=@"Targets")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Source
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the role player is a ModelClass; it yields null while the role
				// is unassigned.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelClass)((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SourceDomainRoleId))));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new player moves this existing link to another class, keeping its
				// properties, instead of creating a new link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SourceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method to return strongly typed RoleInfo.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelClass> GetSources(ModelClass element)
		{
			// A class's sources are reached from its Target role, so the collection is opened on
			// TargetDomainRoleId; swapping the two role ids here would return the targets instead.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelClass>(element, TargetDomainRoleId); 
		}

		/// <summary>
		/// DomainRole 'Target' Id.
		/// </summary>
		public static readonly global::System.Guid TargetDomainRoleId = new global::System.Guid(0x3B2DDD01, 0x0880, 0x45E5, 0x85, 0xCA, 0xE2, 0x9C, 0x11, 0xD0, 0x4A, 0x68);

		/// <summary>
		/// Implementation of Target DomainRole accessor methods. Instances of the
		/// Association domain relationship should access the
		/// Target DomainRole using this property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("3b2ddd01-0880-45e5-85ca-e29c11d04a68")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/Target.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/Target.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName=@"Sources")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Target
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the role player is a ModelClass; it yields null while the role
				// is unassigned.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelClass)((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, TargetDomainRoleId))));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new player moves this existing link to another class, keeping its
				// properties, instead of creating a new link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, TargetDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method to return strongly typed RoleInfo.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelClass> GetTargets(ModelClass element)
		{
			// A class's targets are reached from its Source role, hence SourceDomainRoleId; this
			// mirrors GetSources and the two must stay crossed.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ModelClass>(element, SourceDomainRoleId);
		}

		#endregion

		#region Domain Properties

		/// <summary>
		/// Domain property 'Sort' Id.
		/// </summary>
		public static readonly global::System.Guid SortDomainPropertyId = new global::System.Guid(0xcfda2ec9, 0x781a, 0x4518, 0x8e, 0x4d, 0x1c, 0x0, 0x0, 0xba, 0xbc, 0xc8);

		/// <summary>
		/// Storage for Sort
		/// </summary>
		private AssociationSort sortPropertyStorage;

		/// <summary>
		/// Strongly typed domain property 'Sort'.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(global::dorbevo.Modelling.ClassDiagrams.AssociationSort.Bidirectional)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("cfda2ec9-781a-4518-8e4d-1c0000babcc8")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/Sort.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/Sort.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public AssociationSort Sort
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sortPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Every write goes through the handler so change notification is raised; assigning
				// sortPropertyStorage directly would bypass it.
				global::dorbevo.Modelling.ClassDiagrams.Association.SortPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// One handler per domain property, kept as a singleton through Instance; the private
		/// constructor keeps it that way.
		/// </summary>
		internal sealed class SortPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Association, AssociationSort>
		{
			private SortPropertyHandler()
				: base()
			{
			}

			/// <summary>
			///  Returns SortDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get	{ return global::dorbevo.Modelling.ClassDiagrams.Association.SortDomainPropertyId; }
			}

			/// <summary>
			/// Gets the Sort domain property value for the specified Association instance.
			/// </summary>
			public sealed override AssociationSort GetValue(Association element)
			{
				// The asserts only fire in debug builds; the explicit null check below is what
				// guards release builds, while a deleted element is checked in debug only.
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.sortPropertyStorage;
			}

			/// <summary>
			/// Sets the Sort domain property value for the specified Association instance.
			/// </summary>
			public sealed override void SetValue(Association element, AssociationSort newValue)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				// Reads through GetValue, so the null and deleted-element checks above run a
				// second time here.
				AssociationSort oldValue = GetValue(element);
				// The equality check skips ValueChanging and ValueChanged when the value is
				// unchanged, so assigning the same direction type raises no change notification.
				if (newValue != oldValue)
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it, so listeners see the old value while changing and the new value once
					// changed; reordering these three lines breaks that contract.
					ValueChanging(element, oldValue, newValue);
					element.sortPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton used to access value handler without creating static property.
			/// </summary>
			public static readonly SortPropertyHandler Instance = new SortPropertyHandler();
		}

		/// <summary>
		/// Domain property 'SourceMultiplicity' Id.
		/// </summary>
		public static readonly global::System.Guid SourceMultiplicityDomainPropertyId = new global::System.Guid(0x1067e504, 0xc7a9, 0x4ac5, 0x9e, 0x50, 0xb4, 0x5, 0xf, 0x30, 0x67, 0x13);

		/// <summary>
		/// Storage for SourceMultiplicity
		/// </summary>
		private Multiplicity sourceMultiplicityPropertyStorage;

		/// <summary>
		/// Strongly typed domain property 'SourceMultiplicity'.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(global::dorbevo.Modelling.ClassDiagrams.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("1067e504-c7a9-4ac5-9e50-b4050f306713")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/SourceMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/SourceMultiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public Multiplicity SourceMultiplicity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sourceMultiplicityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler so undo and change notification see the write.
				global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		internal sealed class SourceMultiplicityPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Association, Multiplicity>
		{
			private SourceMultiplicityPropertyHandler()
				: base()
			{
			}

			/// <summary>
			///  Returns SourceMultiplicityDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get	{ return global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityDomainPropertyId; }
			}

			/// <summary>
			/// Gets the SourceMultiplicity domain property value for the specified Association instance.
			/// </summary>
			public sealed override Multiplicity GetValue(Association element)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.sourceMultiplicityPropertyStorage;
			}

			/// <summary>
			/// Sets the SourceMultiplicity domain property value for the specified Association instance.
			/// </summary>
			public sealed override void SetValue(Association element, Multiplicity newValue)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				Multiplicity oldValue = GetValue(element);
				// Multiplicity values are compared as enum values; setting the current value again
				// raises no notification.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.sourceMultiplicityPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton used to access value handler without creating static property.
			/// </summary>
			public static readonly SourceMultiplicityPropertyHandler Instance = new SourceMultiplicityPropertyHandler();
		}

		/// <summary>
		/// Domain property 'SourceRoleName' Id.
		/// </summary>
		public static readonly global::System.Guid SourceRoleNameDomainPropertyId = new global::System.Guid(0xcb0878fa, 0xc5a2, 0x4045, 0x84, 0xd3, 0xc5, 0x20, 0x94, 0x66, 0xf3, 0x8);

		/// <summary>
		/// Storage for SourceRoleName
		/// </summary>
		private string sourceRoleNamePropertyStorage = string.Empty;

		/// <summary>
		/// Strongly typed domain property 'SourceRoleName'.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("cb0878fa-c5a2-4045-84d3-c5209466f308")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/SourceRoleName.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/SourceRoleName.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string SourceRoleName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sourceRoleNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler so undo and change notification see the write.
				global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		internal sealed class SourceRoleNamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Association, string>
		{
			private SourceRoleNamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			///  Returns SourceRoleNameDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get	{ return global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the SourceRoleName domain property value for the specified Association instance.
			/// </summary>
			public sealed override string GetValue(Association element)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.sourceRoleNamePropertyStorage;
			}

			/// <summary>
			/// Sets the SourceRoleName domain property value for the specified Association instance.
			/// </summary>
			public sealed override void SetValue(Association element, string newValue)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				string oldValue = GetValue(element);
				// String != compares by value, so an equal but separate string instance counts as
				// unchanged and raises no notification. Null is not rejected and differs from the
				// empty-string default, so setting null does notify.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					// The stored reference may become null, so readers of SourceRoleName cannot
					// assume a non-null string.
					element.sourceRoleNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton used to access value handler without creating static property.
			/// </summary>
			public static readonly SourceRoleNamePropertyHandler Instance = new SourceRoleNamePropertyHandler();
		}

		/// <summary>
		/// Domain property 'TargetMultiplicity' Id.
		/// </summary>
		public static readonly global::System.Guid TargetMultiplicityDomainPropertyId = new global::System.Guid(0xaac9189c, 0x6aca, 0x41ce, 0xbb, 0xba, 0x8a, 0x82, 0x32, 0xe, 0xaa, 0x43);

		/// <summary>
		/// Storage for TargetMultiplicity
		/// </summary>
		private Multiplicity targetMultiplicityPropertyStorage;

		/// <summary>
		/// Strongly typed domain property 'TargetMultiplicity'.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(global::dorbevo.Modelling.ClassDiagrams.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("aac9189c-6aca-41ce-bbba-8a82320eaa43")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/TargetMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/TargetMultiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public Multiplicity TargetMultiplicity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.targetMultiplicityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler so undo and change notification see the write.
				global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		internal sealed class TargetMultiplicityPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Association, Multiplicity>
		{
			private TargetMultiplicityPropertyHandler()
				: base()
			{
			}

			/// <summary>
			///  Returns TargetMultiplicityDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get	{ return global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityDomainPropertyId; }
			}

			/// <summary>
			/// Gets the TargetMultiplicity domain property value for the specified Association instance.
			/// </summary>
			public sealed override Multiplicity GetValue(Association element)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.targetMultiplicityPropertyStorage;
			}

			/// <summary>
			/// Sets the TargetMultiplicity domain property value for the specified Association instance.
			/// </summary>
			public sealed override void SetValue(Association element, Multiplicity newValue)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				Multiplicity oldValue = GetValue(element);
				// Same as SourceMultiplicity: no notification when the value does not change.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.targetMultiplicityPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton used to access value handler without creating static property.
			/// </summary>
			public static readonly TargetMultiplicityPropertyHandler Instance = new TargetMultiplicityPropertyHandler();
		}

		/// <summary>
		/// Domain property 'TargetRoleName' Id.
		/// </summary>
		public static readonly global::System.Guid TargetRoleNameDomainPropertyId = new global::System.Guid(0x661ac2ff, 0x436f, 0x4ed0, 0xbd, 0x26, 0x93, 0x1c, 0xf8, 0x4, 0xc6, 0x43);

		/// <summary>
		/// Storage for TargetRoleName
		/// </summary>
		private string targetRoleNamePropertyStorage = string.Empty;

		/// <summary>
		/// Strongly typed domain property 'TargetRoleName'.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("661ac2ff-436f-4ed0-bd26-931cf804c643")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/TargetRoleName.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/TargetRoleName.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string TargetRoleName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.targetRoleNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler so undo and change notification see the write.
				global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		internal sealed class TargetRoleNamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Association, string>
		{
			private TargetRoleNamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			///  Returns TargetRoleNameDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get	{ return global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the TargetRoleName domain property value for the specified Association instance.
			/// </summary>
			public sealed override string GetValue(Association element)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.targetRoleNamePropertyStorage;
			}

			/// <summary>
			/// Sets the TargetRoleName domain property value for the specified Association instance.
			/// </summary>
			public sealed override void SetValue(Association element, string newValue)
			{
				global::System.Diagnostics.Debug.Assert(element != null);
				global::System.Diagnostics.Debug.Assert(!element.IsDeleted);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					// Same rule as SourceRoleName: value comparison, and null is accepted and
					// stored as a change from the empty default.
					element.targetRoleNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton used to access value handler without creating static property.
			/// </summary>
			public static readonly TargetRoleNamePropertyHandler Instance = new TargetRoleNamePropertyHandler();
		}

		/// <summary>
		/// Convenience method for retrieving all Associations targeting the specified ModelClass.
		/// </summary>
		/// <param name="sourceInstance">ModelClass instance that is the source for the Associations being requested.</param>
		/// <returns>ReadOnlyCollection of Associations.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Association> GetLinksToTargets(ModelClass sourceInstance)
		{
			// Returns the links in which sourceInstance plays the Source role, that is the
			// associations leading to its targets.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(sourceInstance, SourceDomainRoleId);
		}

		/// <summary>
		/// Convenience method for retrieving all Associations targeting the specified ModelClass.
		/// </summary>
		/// <param name="targetInstance">ModelClass instance that is the target for the Associations being requested.</param>
		/// <returns>ReadOnlyCollection of Associations.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Association> GetLinksToSources(ModelClass targetInstance)
		{
			// Returns the links in which targetInstance plays the Target role, that is the
			// associations coming from its sources.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(targetInstance, TargetDomainRoleId);
		}

		/// <summary>
		/// Returns a ReadOnlyCollection of Associations linking the specified ModelClass pair.
		/// </summary>
		/// <param name="source">The ModelClass playing the Source role in the relationship.</param>
		/// <param name="target">The ModelClass playing the Target role in the relationship.</param>
		/// <returns>ReadOnlyCollection of Associations.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Association> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			global::System.Collections.Generic.List<Association> retVal = new global::System.Collections.Generic.List<Association>();
			// Only links where source plays the Source role are scanned; a link running from
			// target to source is not returned, so the pair order matters.
			global::System.Collections.Generic.IList<Association> linksToTargets = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(source, SourceDomainRoleId);
			foreach (Association candidateLink in linksToTargets)
			{
				// Calls Equals on target, so a null target throws NullReferenceException as soon
				// as the source has any association. The relationship allows duplicates, so two
				// links between the same pair both appear in the result.
				if (((object)target).Equals((object)candidateLink.Target))
				{
					retVal.Add(candidateLink);
				}
			}
			// Returns an empty collection, not null, when no link joins the pair.
			return retVal.AsReadOnly();
		}

		#endregion
	}
	#endregion
}
