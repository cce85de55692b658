using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region PersistentRelation domain class

	/// <summary>
	/// DomainRelationship PersistentRelation.
	/// </summary>
	[DomainRelationship(AllowsDuplicates = true)]
	[DomainObjectId("82bf9f5b-d5fb-4c72-9e3b-57d398cd25ed")]
	[DisplayNameResource("dratenix.Dsl.PersistentRelation.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.PersistentRelation.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public abstract class PersistentRelation : ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ElementLink PersistentRelation
		/// </summary>
		/// <param name="partition">Partition that element should be put in.</param>
		/// <param name="roleAssignments">RoleAssignment parameters.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs.</param>
		protected PersistentRelation(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Domain class PersistentRelation.
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0x82bf9f5b, 0xd5fb, 0x4c72, 0x9e, 0x3b, 0x57, 0xd3, 0x98, 0xcd, 0x25, 0xed);
		#endregion
		
		#region Domain Roles
		/// <summary>
		/// Source domain role id.
		/// </summary>
		public static readonly System.Guid SourceDomainRoleId = new System.Guid(0x75baba61, 0xbe44, 0x4fb8, 0x8d, 0xf2, 0x66, 0xfc, 0x79, 0x58, 0x5a, 0x3f);
		/// <summary>
		/// Gets collection of links from PersistentRelation instances for the specified element.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyLinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> GetSources(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// Sources of an element are found through the links in which that element plays the
			// Target role, so the Target role id is passed here.
			return new ReadOnlyLinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>(element, TargetDomainRoleId);
		}
		
		/// <summary>
		/// Gets the source of the PersistentRelation.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Targets", PropertyDisplayNameKey = "dratenix.Dsl.PersistentRelation/Source.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/Source.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/Source.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("75baba61-be44-4fb8-8df2-66fc79585a3f")]
		public abstract global::dratenix.Dsl.PersistentObjectBase Source
		{
			[DebuggerStepThrough]
			get;
			set;
		}
		/// <summary>
		/// Target domain role id.
		/// </summary>
		public static readonly System.Guid TargetDomainRoleId = new System.Guid(0xdd2add3f, 0x5b4f, 0x4f3c, 0xaa, 0xcd, 0xa7, 0x28, 0x88, 0x20, 0x93, 0x79);
		/// <summary>
		/// Gets collection of links to PersistentRelation instances for the specified element.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyLinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> GetTargets(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// Targets of an element are found through the links in which that element plays the
			// Source role, so the Source role id is passed here.
			return new ReadOnlyLinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>(element, SourceDomainRoleId);
		}
		
		/// <summary>
		/// Gets the target of the PersistentRelation.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Sources", PropertyDisplayNameKey = "dratenix.Dsl.PersistentRelation/Target.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/Target.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/Target.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("dd2add3f-5b4f-4f3c-aacd-a72888209379")]
		public abstract global::dratenix.Dsl.PersistentObjectBase Target
		{
			[DebuggerStepThrough]
			get;
			set;
		}
		
		#endregion
		
		#region Domain Properties
		/// <summary>
		/// SourceMultiplicity domain property id.
		/// </summary>
		public static readonly System.Guid SourceMultiplicityDomainPropertyId = new System.Guid(0xedceb373, 0x5668, 0x40ce, 0x82, 0x66, 0x99, 0x2a, 0x80, 0x99, 0x10, 0x3e);
		
		/// <summary>
		/// A new relation starts with SourceMultiplicity One, matching the DefaultValue attribute
		/// on the property.
		/// </summary>
		private Multiplicity sourceMultiplicityPropertyStorage = Multiplicity.One;
		#region SourceMultiplicityPropertyHandler
		/// <summary>
		/// Provides PropertyHandler for SourceMultiplicity domain property.
		/// </summary>
		internal sealed class SourceMultiplicityPropertyHandler : DomainPropertyValueHandler<PersistentRelation, Multiplicity>
		{
			/// <summary>
			/// The constructor is private, so the single Instance field is the only handler object.
			/// </summary>
			private SourceMultiplicityPropertyHandler()
			{
			}

			/// <summary>
			/// SourceMultiplicity Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.SourceMultiplicityDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of SourceMultiplicity domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override Multiplicity GetValue(PersistentRelation element)
			{
				// A null element is rejected with ArgumentNullException before any storage is
				// read.
				if (element == null) throw new System.ArgumentNullException("element");
				return element.sourceMultiplicityPropertyStorage;
			}

			/// <summary>
			/// Sets new value of SourceMultiplicity domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, Multiplicity newValue)
			{
				// The old value is read first so that a set to the same value raises no
				// ValueChanging or ValueChanged notification and leaves the storage untouched.
				if (element == null) throw new System.ArgumentNullException("element");
				Multiplicity oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					// The order is fixed: ValueChanging runs before the field is written and
					// ValueChanged runs after. Handlers of the first event see the old stored
					// value, and handlers of the second see the new one.
					this.ValueChanging(element, oldValue, newValue);
					element.sourceMultiplicityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly SourceMultiplicityPropertyHandler Instance = new SourceMultiplicityPropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets or sets the value of the SourceMultiplicity domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/SourceMultiplicity.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/SourceMultiplicity.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(Multiplicity.One)]
		[DomainObjectId("edceb373-5668-40ce-8266-992a8099103e")]
		public Multiplicity SourceMultiplicity
		{
			[DebuggerStepThrough]
			get
			{
				return this.sourceMultiplicityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The setter goes through the handler so that the change notifications fire.
				// Writing the field directly would skip them.
				PersistentRelation.SourceMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// SourceRoleName domain property id.
		/// </summary>
		public static readonly System.Guid SourceRoleNameDomainPropertyId = new System.Guid(0x04f4693f, 0x5d88, 0x4b2f, 0x9d, 0xde, 0x58, 0x91, 0x89, 0x62, 0x52, 0x60);
		
		/// <summary>
		/// Role names start as the empty string rather than null.
		/// </summary>
		private string sourceRoleNamePropertyStorage = string.Empty;
		#region SourceRoleNamePropertyHandler
		/// <summary>
		/// Provides PropertyHandler for SourceRoleName domain property.
		/// </summary>
		internal sealed class SourceRoleNamePropertyHandler : DomainPropertyValueHandler<PersistentRelation, string>
		{
			private SourceRoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// SourceRoleName Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.SourceRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of SourceRoleName domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override string GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.sourceRoleNamePropertyStorage;
			}

			/// <summary>
			/// Sets new value of SourceRoleName domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, string newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// For strings, != compares content, so assigning an equal string that is a
				// different instance counts as no change.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.sourceRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly SourceRoleNamePropertyHandler Instance = new SourceRoleNamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets or sets the value of the SourceRoleName domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/SourceRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/SourceRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("04f4693f-5d88-4b2f-9dde-589189625260")]
		public string SourceRoleName
		{
			[DebuggerStepThrough]
			get
			{
				return this.sourceRoleNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.SourceRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// TargetMultiplicity domain property id.
		/// </summary>
		public static readonly System.Guid TargetMultiplicityDomainPropertyId = new System.Guid(0xd8ddca6e, 0xd01e, 0x4a85, 0xb4, 0xb1, 0x79, 0x0e, 0x65, 0xa3, 0x9f, 0x22);
		
		private Multiplicity targetMultiplicityPropertyStorage;
		#region TargetMultiplicityPropertyHandler
		/// <summary>
		/// Provides PropertyHandler for TargetMultiplicity domain property.
		/// </summary>
		internal sealed class TargetMultiplicityPropertyHandler : DomainPropertyValueHandler<PersistentRelation, Multiplicity>
		{
			private TargetMultiplicityPropertyHandler()
			{
			}

			/// <summary>
			/// TargetMultiplicity Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.TargetMultiplicityDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of TargetMultiplicity domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override Multiplicity GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.targetMultiplicityPropertyStorage;
			}

			/// <summary>
			/// Sets new value of TargetMultiplicity domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, Multiplicity newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				Multiplicity oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.targetMultiplicityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly TargetMultiplicityPropertyHandler Instance = new TargetMultiplicityPropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets or sets the value of the TargetMultiplicity domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/TargetMultiplicity.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/TargetMultiplicity.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(Multiplicity.ZeroMany)]
		[DomainObjectId("d8ddca6e-d01e-4a85-b4b1-790e65a39f22")]
		public Multiplicity TargetMultiplicity
		{
			[DebuggerStepThrough]
			get
			{
				return this.targetMultiplicityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.TargetMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// TargetRoleName domain property id.
		/// </summary>
		public static readonly System.Guid TargetRoleNameDomainPropertyId = new System.Guid(0x27da296c, 0x2c4d, 0x4f11, 0xb4, 0x8d, 0x6a, 0x76, 0xa4, 0x90, 0x10, 0x29);
		
		private string targetRoleNamePropertyStorage = string.Empty;
		#region TargetRoleNamePropertyHandler
		/// <summary>
		/// Provides PropertyHandler for TargetRoleName domain property.
		/// </summary>
		internal sealed class TargetRoleNamePropertyHandler : DomainPropertyValueHandler<PersistentRelation, string>
		{
			private TargetRoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// TargetRoleName Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.TargetRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of TargetRoleName domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override string GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.targetRoleNamePropertyStorage;
			}

			/// <summary>
			/// Sets new value of TargetRoleName domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, string newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.targetRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly TargetRoleNamePropertyHandler Instance = new TargetRoleNamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets or sets the value of the TargetRoleName domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/TargetRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/TargetRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("27da296c-2c4d-4f11-b48d-6a76a4901029")]
		public string TargetRoleName
		{
			[DebuggerStepThrough]
			get
			{
				return this.targetRoleNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.TargetRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Name domain property id.
		/// </summary>
		public static readonly System.Guid NameDomainPropertyId = new System.Guid(0xc0727e00, 0x5bd0, 0x4408, 0xa3, 0xa4, 0x6a, 0x82, 0x25, 0x72, 0x70, 0xf7);
		
		/// <summary>
		/// The relation name starts as the empty string until it is set, for example by
		/// SetAutoName.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		#region NamePropertyHandler
		/// <summary>
		/// Provides PropertyHandler for Name domain property.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<PersistentRelation, string>
		{
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// Name Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.NameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of Name domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override string GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets new value of Name domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, string newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Relation name
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/Name.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/Name.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("c0727e00-5bd0-4408-a3a4-6a82257270f7")]
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// UniqueNaming domain property id.
		/// </summary>
		public static readonly System.Guid UniqueNamingDomainPropertyId = new System.Guid(0x77c64334, 0x5c22, 0x40b1, 0x84, 0x90, 0xd1, 0xb5, 0xbf, 0xe7, 0xae, 0x0e);
		
		/// <summary>
		/// UniqueNaming starts as false, the default for bool.
		/// </summary>
		private bool uniqueNamingPropertyStorage;
		#region UniqueNamingPropertyHandler
		/// <summary>
		/// Provides PropertyHandler for UniqueNaming domain property.
		/// </summary>
		internal sealed class UniqueNamingPropertyHandler : DomainPropertyValueHandler<PersistentRelation, bool>
		{
			private UniqueNamingPropertyHandler()
			{
			}

			/// <summary>
			/// UniqueNaming Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.UniqueNamingDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of UniqueNaming domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override bool GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.uniqueNamingPropertyStorage;
			}

			/// <summary>
			/// Sets new value of UniqueNaming domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, bool newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.uniqueNamingPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly UniqueNamingPropertyHandler Instance = new UniqueNamingPropertyHandler();
		}
		#endregion

		/// <summary>
		/// Set to true to guarantee relation name is unique with source element.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/UniqueNaming.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/UniqueNaming.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("77c64334-5c22-40b1-8490-d1b5bfe7ae0e")]
		public bool UniqueNaming
		{
			[DebuggerStepThrough]
			get
			{
				return this.uniqueNamingPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.UniqueNamingPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// AutoSourceRoleName domain property id.
		/// </summary>
		public static readonly System.Guid AutoSourceRoleNameDomainPropertyId = new System.Guid(0x5c5a243e, 0xd229, 0x4e79, 0xb3, 0x9b, 0x1b, 0x67, 0x70, 0x7b, 0x7d, 0xd3);
		
		/// <summary>
		/// Automatic source role naming starts switched on. The property is marked ReadOnly for the
		/// property grid, so it is changed from code.
		/// </summary>
		private bool autoSourceRoleNamePropertyStorage = true;
		#region AutoSourceRoleNamePropertyHandler
		/// <summary>
		/// Provides PropertyHandler for AutoSourceRoleName domain property.
		/// </summary>
		internal sealed class AutoSourceRoleNamePropertyHandler : DomainPropertyValueHandler<PersistentRelation, bool>
		{
			private AutoSourceRoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// AutoSourceRoleName Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.AutoSourceRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of AutoSourceRoleName domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override bool GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.autoSourceRoleNamePropertyStorage;
			}

			/// <summary>
			/// Sets new value of AutoSourceRoleName domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, bool newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.autoSourceRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly AutoSourceRoleNamePropertyHandler Instance = new AutoSourceRoleNamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets the value of the AutoSourceRoleName domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/AutoSourceRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/AutoSourceRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DomainObjectId("5c5a243e-d229-4e79-b39b-1b67707b7dd3")]
		public bool AutoSourceRoleName
		{
			[DebuggerStepThrough]
			get
			{
				return this.autoSourceRoleNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.AutoSourceRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// AutoTargetRoleName domain property id.
		/// </summary>
		public static readonly System.Guid AutoTargetRoleNameDomainPropertyId = new System.Guid(0xdc02186c, 0x1a77, 0x4a67, 0xb3, 0xf5, 0x96, 0xc6, 0x85, 0xcb, 0x1f, 0xc7);
		
		/// <summary>
		/// Automatic target role naming starts switched on and is also marked ReadOnly for the
		/// property grid.
		/// </summary>
		private bool autoTargetRoleNamePropertyStorage = true;
		#region AutoTargetRoleNamePropertyHandler
		/// <summary>
		/// Provides PropertyHandler for AutoTargetRoleName domain property.
		/// </summary>
		internal sealed class AutoTargetRoleNamePropertyHandler : DomainPropertyValueHandler<PersistentRelation, bool>
		{
			private AutoTargetRoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// AutoTargetRoleName Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.AutoTargetRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of AutoTargetRoleName domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override bool GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.autoTargetRoleNamePropertyStorage;
			}

			/// <summary>
			/// Sets new value of AutoTargetRoleName domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, bool newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.autoTargetRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly AutoTargetRoleNamePropertyHandler Instance = new AutoTargetRoleNamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets the value of the AutoTargetRoleName domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/AutoTargetRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/AutoTargetRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DomainObjectId("dc02186c-1a77-4a67-b3f5-96c685cb1fc7")]
		public bool AutoTargetRoleName
		{
			[DebuggerStepThrough]
			get
			{
				return this.autoTargetRoleNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.AutoTargetRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// AutoName domain property id.
		/// </summary>
		public static readonly System.Guid AutoNameDomainPropertyId = new System.Guid(0x733c0a1c, 0x7704, 0x47b0, 0xb6, 0xe5, 0x51, 0x57, 0x20, 0xd8, 0x2f, 0xbe);
		
		/// <summary>
		/// Automatic relation naming starts switched on, so SetAutoName takes effect on a new
		/// relation.
		/// </summary>
		private bool autoNamePropertyStorage = true;
		#region AutoNamePropertyHandler
		/// <summary>
		/// Provides PropertyHandler for AutoName domain property.
		/// </summary>
		internal sealed class AutoNamePropertyHandler : DomainPropertyValueHandler<PersistentRelation, bool>
		{
			private AutoNamePropertyHandler()
			{
			}

			/// <summary>
			/// AutoName Domain Property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PersistentRelation.AutoNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of AutoName domain property.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value fetched.</param>
			[DebuggerStepThrough]
			public sealed override bool GetValue(PersistentRelation element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.autoNamePropertyStorage;
			}

			/// <summary>
			/// Sets new value of AutoName domain property in the specified element.
			/// </summary>
			/// <param name="element">PersistentRelation that will have property value set.</param>
			/// <param name="newValue">New value of property.</param>
			public sealed override void SetValue(PersistentRelation element, bool newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.autoNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly AutoNamePropertyHandler Instance = new AutoNamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Gets or sets the value of the AutoName domain property.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/AutoName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/AutoName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DomainObjectId("733c0a1c-7704-47b0-b6e5-515720d82fbe")]
		public bool AutoName
		{
			[DebuggerStepThrough]
			get
			{
				return this.autoNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PersistentRelation.AutoNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion // Domain Properties
		
		#region Link CallBacks
		#endregion
		
		#region Rule helpers
		#endregion
		
		#region Custom rule helpers
		#endregion

		#region Static Helper methods
		/// <summary>
		/// Gets all PersistentRelation instances targeting the specified source.
		/// </summary>
		/// <param name="sourceInstance">The source instance of the relationship instances being retrieved.</param>
		/// <returns>A list of PersistentRelation instances targeting the specified element.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<PersistentRelation> GetLinksToTargets(global::dratenix.Dsl.PersistentObjectBase sourceInstance)
		{
			// This returns the links whose Source is sourceInstance, in other words the links
			// leading out to its targets.
			return DomainRoleInfo.GetElementLinks<PersistentRelation>(sourceInstance, PersistentRelation.SourceDomainRoleId);
		}

		/// <summary>
		/// Gets all PersistentRelation instances targeting the specified targetInstances.
		/// </summary>
		/// <param name="targetInstance">The targetInstances instance of the relationship instances being retrieved.</param>
		/// <returns>A list of PersistentRelation instances targeting the specified element.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<PersistentRelation> GetLinksToSources(global::dratenix.Dsl.PersistentObjectBase targetInstance)
		{
			// This returns the links whose Target is targetInstance, in other words the links
			// coming in from its sources.
			return DomainRoleInfo.GetElementLinks<PersistentRelation>(targetInstance, PersistentRelation.TargetDomainRoleId);
		}

		/// <summary>
		/// Gets all PersistentRelation instances between the specified source and target.
		/// </summary>
		/// <param name="source">The source instance of the relationship instances being retrieved.</param>
		/// <param name="target">The target instance of the relationship instances being retrieved.</param>
		/// <returns>A list of PersistentRelation instances targeting the specified element.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<PersistentRelation> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.PersistentObjectBase target)
		{
			// Because the relationship allows duplicates, several links can join the same pair of
			// elements. All matching links are collected, and the result is empty when there are
			// none.
			var returnValue = new System.Collections.Generic.List<PersistentRelation>();
			var sourceToTargets = DomainRoleInfo.GetElementLinks<PersistentRelation>(source, PersistentRelation.SourceDomainRoleId);

			// Only the outgoing links of source are scanned, and each one is kept when its Target
			// equals target.
			foreach (var sourceToTarget in sourceToTargets)
			{
				if (target.Equals(sourceToTarget.Target))
				{
					returnValue.Add(sourceToTarget);
				}
			}

			// The caller gets a read-only wrapper over a new list, so the list cannot be changed
			// through the result.
			return returnValue.AsReadOnly();
		}
		#endregion
		#region Custom code

		/// <summary>
		/// This is plain instance state, not a domain property. It is therefore neither stored with
		/// the model nor tracked by the store's undo.
		/// </summary>
		bool currentlyAutoNaming = false;

		/// <summary>
		/// This is read-only from outside. Only the SetAuto methods in this class change it, and
		/// only for the length of one assignment.
		/// </summary>
		public bool CurrentlyAutoNaming
		{
			get { return currentlyAutoNaming; }
		}

		public void SetAutoName()
		{
			// The method does nothing while AutoName is false, so a name the user typed is left
			// alone.
			if (!AutoName)
			{
				return;
			}

			// The generated name has the form Source name, plural mark, verb, Target name, plural
			// mark. For example, Source "Order" with ZeroMany, a non-containment relation and
			// Target "Line" with ZeroMany gives "Orders_associate_Lines". With both multiplicities
			// One, it gives "Order_associates_Line".
			string tempName = this.Source.Name;
			// The plural "s" is added only for ZeroMany. One and any other multiplicity keep the
			// bare object name.
			if (SourceMultiplicity == Multiplicity.ZeroMany)
			{
				tempName += "s";
			}

			// Containment relations use "_contains_" whatever the source multiplicity. Only plain
			// associations vary the verb.
			if (this is Containment)
			{
				tempName += "_contains_";
			}
			else
			{
				// The verb is "associates" only when SourceMultiplicity is One. Every other
				// multiplicity, ZeroMany included, gets "associate".
				tempName += "_associate" + (SourceMultiplicity == Multiplicity.One ? "s_" : "_");
			}

			tempName += this.Target.Name;
			if (TargetMultiplicity == Multiplicity.ZeroMany)
			{
				tempName += "s";
			}

			int namePostfix = 0;
			string testName = tempName;
			// The loop tries the bare name first and then appends 1, 2, 3 and so on until the name
			// passes the check. It ends only when IsRelationNameUnique returns true for some
			// candidate. With the example above, the candidates are "Orders_associate_Lines", then
			// "Orders_associate_Lines1", then "Orders_associate_Lines2".
			while (!ValidationBridge.IsRelationNameUnique(this, testName))
			{
				namePostfix++;
				testName = tempName + namePostfix.ToString();
			}

			try
			{
				// CurrentlyAutoNaming is true only while this assignment runs. Any code that
				// observes the Name change during the assignment therefore sees true, and any
				// change made from elsewhere sees false.
				currentlyAutoNaming = true;
				this.Name = testName;
			}
			finally
			{
				// The reset sits in finally so the flag goes back to false even when the setter or
				// a change handler throws. Without it, the flag would stay true and every later
				// change would look automatic.
				currentlyAutoNaming = false;
			}
		}

		public void SetAutoSourceRoleName()
		{
			// The method does nothing while AutoSourceRoleName is false, so a role name the user
			// typed is kept.
			if (!AutoSourceRoleName)
			{
				return;
			}

			// The source role name comes from the Source object's name, pluralised with "s" for
			// ZeroMany. For example, Source "Order" with ZeroMany gives "Orders", then "Orders1"
			// and so on if that name is taken.
			string baseSourceRoleName = Source.Name;
			if (SourceMultiplicity == Multiplicity.ZeroMany)
			{
				baseSourceRoleName += "s";
			}

			int namePostfix = 0;
			string testName = baseSourceRoleName;
			// Uniqueness of the source role name is checked against the Target element, not the
			// Source.
			while (!ValidationBridge.IsRoleNameUnique(Target, testName))
			{
				namePostfix++;
				testName = baseSourceRoleName + namePostfix.ToString();
			}
			try
			{
				// The flag brackets the assignment for the same reason as in SetAutoName, and
				// finally clears it even on failure.
				currentlyAutoNaming = true;
				SourceRoleName = testName;
			}
			finally
			{
				currentlyAutoNaming = false;
			}
		}

		public void SetAutoTargetRoleName()
		{
			// The method does nothing while AutoTargetRoleName is false.
			if (!AutoTargetRoleName)
			{
				return;
			}

			// The target role name comes from the Target object's name, pluralised with "s" for
			// ZeroMany. For example, Target "Line" with ZeroMany gives "Lines", or "Lines1" if
			// that name is taken.
			string baseTargetRoleName = Target.Name;
			if (TargetMultiplicity == Multiplicity.ZeroMany)
			{
				baseTargetRoleName += "s";
			}

			int namePostfix = 0;
			string testName = baseTargetRoleName;
			// Uniqueness of the target role name is checked against the Source element, mirroring
			// the source role name.
			while (!ValidationBridge.IsRoleNameUnique(Source, testName))
			{
				namePostfix++;
				testName = baseTargetRoleName + namePostfix.ToString();
			}
			try
			{
				// The flag is set only around this assignment and is reset in finally.
				currentlyAutoNaming = true;
				TargetRoleName = testName;
			}
			finally
			{
				currentlyAutoNaming = false;
			}
		}

		#endregion
	}
	#endregion // PersistentRelation domain class
}
