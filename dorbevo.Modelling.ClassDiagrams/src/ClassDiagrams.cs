namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	/// <summary>
	/// DomainClass Operation.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("594c67e3-b87a-4d29-a59d-4aaa5417f7a0")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public abstract class Operation : ClassModelElement
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Operation domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x594c67e3, 0xb87a, 0x4d29, 0xa5, 0x9d, 0x4a, 0xaa, 0x54, 0x17, 0xf7, 0xa0);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		protected Operation(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage handlers
		#region SignatureCustomStorageHandler
		/// <summary>
		/// Storage for Signature.
		/// </summary>
		private string signaturePropertyStorage = string.Empty;
		
		/// <summary>
		/// DomainProperty Signature.
		/// Signature of the operation.
		//  This will be empty until someone actually sets specific value. 
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Signature.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("64810802-d04f-4121-b172-a147f8991842")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Signature.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string Signature
		{
			[DebuggerStepThrough]
			get
			{
				// Reads come straight from the field. A value is visible only after the handler
				// has stored it.
				return this.signaturePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The setter goes through the handler so the store sees the change. Writing the
				// backing field directly would skip undo and change events.
				global::dorbevo.Modelling.ClassDiagrams.Operation.SignaturePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Operation domain property id for Signature.
		/// </summary>
		public static readonly global::System.Guid SignatureDomainPropertyId = new global::System.Guid(0x64810802, 0xD04F, 0x4121, 0xB1, 0x72, 0xA1, 0x47, 0xF8, 0x99, 0x18, 0x42);
		/// <summary>
		/// CustomStorageHandler for Signature.
		/// </summary>
		internal sealed class SignaturePropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Operation, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private SignaturePropertyHandler()
			{
			}
			/// <summary>
			/// Singleton CustomStorageHandler for Signature.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.Operation.SignaturePropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Operation.SignaturePropertyHandler();
			/// <summary>
			/// DomainPropertyId for Signature.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.Operation.SignatureDomainPropertyId;
				}
			}
			/// <summary>
			/// Return the value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param> 
			/// <returns>Signature value.</returns>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element)
			{
				// Null elements are rejected before the private field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.signaturePropertyStorage;
			}
			/// <summary>
			/// Set the new value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param>
			/// <param name="newValue">new Signature value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element, string newValue)
			{
				// Null elements are rejected before any notification is raised.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Equal values return without notifications. Repeated assignments of the same
				// signature therefore create no undo entry and fire no rules. Null and empty
				// strings compare unequal, so setting null over the empty default counts as a
				// change.
				if (newValue != oldValue)
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it. The store records the old and new values for undo and for rule and event
					// dispatch. Writing the field outside this pair would leave undo and listeners
					// unaware.
					base.ValueChanging(element, oldValue, newValue);
					element.signaturePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // SignatureCustomStorageHandler
		#region ConcurrencyCustomStorageHandler
		/// <summary>
		/// Storage for Concurrency.
		/// </summary>
		private global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency concurrencyPropertyStorage;
		
		/// <summary>
		/// DomainProperty Concurrency.
		/// What concurrency mode should this operation use.
		//  This will be 'sequential' until someone actually sets specific value. 
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Concurrency.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("ca594fd5-4d47-449d-9d90-d0e38c0f0c27")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Concurrency.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue(global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency.Sequential)]
		public global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency Concurrency
		{
			[DebuggerStepThrough]
			get
			{
				// The field starts at the enum's zero value until a value is assigned.
				return this.concurrencyPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Operation domain property id for Concurrency.
		/// </summary>
		public static readonly global::System.Guid ConcurrencyDomainPropertyId = new global::System.Guid(0xca594fd5, 0x4d47, 0x449d, 0x9d, 0x90, 0xd0, 0xe3, 0x8c, 0x0f, 0x0c, 0x27);
		/// <summary>
		/// CustomStorageHandler for Concurrency.
		/// </summary>
		internal sealed class ConcurrencyPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Operation, global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private ConcurrencyPropertyHandler()
			{
			}
			/// <summary>
			/// Singleton CustomStorageHandler for Concurrency.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyPropertyHandler();
			/// <summary>
			/// DomainPropertyId for Concurrency.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyDomainPropertyId;
				}
			}
			/// <summary>
			/// Return the value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param> 
			/// <returns>Concurrency value.</returns>
			public sealed override global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency GetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.concurrencyPropertyStorage;
			}
			/// <summary>
			/// Set the new value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param>
			/// <param name="newValue">new Concurrency value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element, global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::dorbevo.Modelling.ClassDiagrams.OperationConcurrency oldValue = GetValue(element);
				// Only a differing enum value raises change notifications.
				if (newValue != oldValue)
				{
					// The notification order is the same as for Signature: ValueChanging, then the
					// write, then ValueChanged.
					base.ValueChanging(element, oldValue, newValue);
					element.concurrencyPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // ConcurrencyCustomStorageHandler
		#region PreconditionCustomStorageHandler
		/// <summary>
		/// Storage for Precondition.
		/// </summary>
		private string preconditionPropertyStorage = string.Empty;
		
		/// <summary>
		/// DomainProperty Precondition.
		/// The precondition of this operation.
		//  This will be empty until someone actually sets specific value. 
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Precondition.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("fdec9cd8-6ba4-42a5-80fc-dda761bc2515")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Precondition.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string Precondition
		{
			[DebuggerStepThrough]
			get
			{
				return this.preconditionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Operation domain property id for Precondition.
		/// </summary>
		public static readonly global::System.Guid PreconditionDomainPropertyId = new global::System.Guid(0xfdec9cd8, 0x6ba4, 0x42a5, 0x80, 0xfc, 0xdd, 0xa7, 0x61, 0xbc, 0x25, 0x15);
		/// <summary>
		/// CustomStorageHandler for Precondition.
		/// </summary>
		internal sealed class PreconditionPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Operation, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private PreconditionPropertyHandler()
			{
			}
			/// <summary>
			/// Singleton CustomStorageHandler for Precondition.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionPropertyHandler();
			/// <summary>
			/// DomainPropertyId for Precondition.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionDomainPropertyId;
				}
			}
			/// <summary>
			/// Return the value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param> 
			/// <returns>Precondition value.</returns>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.preconditionPropertyStorage;
			}
			/// <summary>
			/// Set the new value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param>
			/// <param name="newValue">new Precondition value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Same equality short-circuit as Signature. Null and empty strings count as
				// different values.
				if (newValue != oldValue)
				{
					base.ValueChanging(element, oldValue, newValue);
					element.preconditionPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // PreconditionCustomStorageHandler
		#region PostconditionCustomStorageHandler
		/// <summary>
		/// Storage for Postcondition.
		/// </summary>
		private string postconditionPropertyStorage = string.Empty;
		
		/// <summary>
		/// DomainProperty Postcondition.
		/// The postcondition of this operation.
		//  This will be empty until someone actually sets specific value. 
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Operation/Postcondition.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("2a7793c8-8854-4f52-8439-71e8d7593599")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.Operation/Postcondition.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string Postcondition
		{
			[DebuggerStepThrough]
			get
			{
				return this.postconditionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Operation domain property id for Postcondition.
		/// </summary>
		public static readonly global::System.Guid PostconditionDomainPropertyId = new global::System.Guid(0x2a7793c8, 0x8854, 0x4f52, 0x84, 0x39, 0x71, 0xe8, 0xd7, 0x59, 0x35, 0x99);
		/// <summary>
		/// CustomStorageHandler for Postcondition.
		/// </summary>
		internal sealed class PostconditionPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Operation, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private PostconditionPropertyHandler()
			{
			}
			/// <summary>
			/// Singleton CustomStorageHandler for Postcondition.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionPropertyHandler();
			/// <summary>
			/// DomainPropertyId for Postcondition.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionDomainPropertyId;
				}
			}
			/// <summary>
			/// Return the value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param> 
			/// <returns>Postcondition value.</returns>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.postconditionPropertyStorage;
			}
			/// <summary>
			/// Set the new value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">Operation instance.</param>
			/// <param name="newValue">new Postcondition value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Operation element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Same equality short-circuit as Signature. Null and empty strings count as
				// different values.
				if (newValue != oldValue)
				{
					base.ValueChanging(element, oldValue, newValue);
					element.postconditionPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // PostconditionCustomStorageHandler
		#endregion // CustomStorage handlers
	}
	/// <summary>
	/// DomainClass ClassOperation.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassOperation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassOperation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("2696a9c4-0aab-4699-8ab4-b37c804c3801")]
	public class ClassOperation : Operation
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// ClassOperation domain class id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0x2696a9c4, 0x0aab, 0x4699, 0x8a, 0xb4, 0xb3, 0x7c, 0x80, 0x4c, 0x38, 0x01);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public ClassOperation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public ClassOperation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region CustomStorage handlers
		#region IsAbstractCustomStorageHandler
		/// <summary>
		/// Storage for IsAbstract.
		/// </summary>
		private bool isAbstractPropertyStorage;
		
		/// <summary>
		/// DomainProperty IsAbstract.
		/// Specifies whether the operation is abstract.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassOperation/IsAbstract.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("ea3d9775-503d-4cd8-9948-7072b9aac458")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassOperation/IsAbstract.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public bool IsAbstract
		{
			[DebuggerStepThrough]
			get
			{
				// False until a value is assigned.
				return this.isAbstractPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The change is routed through the handler so it is recorded in the store
				// transaction.
				global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// ClassOperation domain property id for IsAbstract.
		/// </summary>
		public static readonly global::System.Guid IsAbstractDomainPropertyId = new global::System.Guid(0xea3d9775, 0x503d, 0x4cd8, 0x99, 0x48, 0x70, 0x72, 0xb9, 0xaa, 0xc4, 0x58);
		/// <summary>
		/// CustomStorageHandler for IsAbstract.
		/// </summary>
		internal sealed class IsAbstractPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.ClassOperation, bool>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private IsAbstractPropertyHandler()
			{
			}
			/// <summary>
			/// Singleton CustomStorageHandler for IsAbstract.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractPropertyHandler();
			/// <summary>
			/// DomainPropertyId for IsAbstract.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractDomainPropertyId;
				}
			}
			/// <summary>
			/// Return the value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">ClassOperation instance.</param> 
			/// <returns>IsAbstract value.</returns>
			public sealed override bool GetValue(global::dorbevo.Modelling.ClassDiagrams.ClassOperation element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.isAbstractPropertyStorage;
			}
			/// <summary>
			/// Set the new value in backing store without invoking interceptors.
			/// </summary>
			/// <param name="element">ClassOperation instance.</param>
			/// <param name="newValue">new IsAbstract value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.ClassOperation element, bool newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				// Assigning the current flag is a no-op that raises no events.
				if (newValue != oldValue)
				{
					// Undo and rules rely on this order around the field write.
					base.ValueChanging(element, oldValue, newValue);
					element.isAbstractPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // IsAbstractCustomStorageHandler
		#endregion // CustomStorage handlers
		#region Opposite roles
		/// <summary>
		/// Returns ModelClass object linked via the ClassHasOperations element.
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass ModelClass
		{
			[DebuggerStepThrough]
			get
			{
				// Returns the class that owns this operation through ClassHasOperations. It yields
				// null when no such link exists, or when the linked element is not a ModelClass.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
			}
			[DebuggerStepThrough]
			set
			{
				// Assigning through the role changes the ClassHasOperations link rather than a
				// field, so it needs an open transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId, value);
			}
		}
		#endregion // Opposite roles
	}
	/// <summary>
	/// DomainClass ModelInterface.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelInterface.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("af6947d9-6b27-4fc1-b8eb-910386b2d929")]
	[global::System.CLSCompliant(true)]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelInterface.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class ModelInterface : ModelType
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// ModelInterface domain class id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0xaf6947d9, 0x6b27, 0x4fc1, 0xb8, 0xeb, 0x91, 0x03, 0x86, 0xb2, 0xd9, 0x29);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public ModelInterface(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public ModelInterface(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Collection properties
		/// <summary>
		/// Returns read-only list of <see cref="global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation"/>.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation> Operations
		{
			[DebuggerStepThrough]
			get
			{
				// A new collection view is built on every call. Adding to it or removing from it
				// creates or deletes InterfaceHasOperation links in the store.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation>(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId);
			}
		}
		
		/// <summary>
		/// Returns read-only list of <see cref="global::dorbevo.Modelling.ClassDiagrams.ModelType"/>.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> Implementors
		{
			[DebuggerStepThrough]
			get
			{
				// Holds the types at the opposite end of Implementation links where this interface
				// fills the implemented role.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>(this, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId);
			}
		}
		#endregion
		#region Merge methods
		/// <summary>
		/// Determines whether an element of a particular type may be
		/// merged into the current element using the rules of model merge.
		/// </summary>
		/// <param name="rootElement">The rootElement parameter is optional. If provided, it is a ProtoElement in the shape of the element to be returned.</param>
		/// <param name="elementGroupPrototype">An in-memory description of an element.</param>
		/// <returns>DomainClassInfo.</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			// A null root falls through to the base rules. Only a root that is an
			// InterfaceOperation, or derives from one, is accepted here.
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Uses the store's class metadata instead of a CLR type test, because the
				// prototype is not yet a live element.
				if (rootClass.IsDerivedFrom(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Links an element to the current element.
		/// </summary>
		/// <param name="sourceElement">The element to link.</param>
		/// <param name="elementGroup">Identifies the merge operation and specifies the necessary merge settings.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation targetInterfaceOperation = sourceElement as global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation;
			if (targetInterfaceOperation != null)
			{
				// Merging an InterfaceOperation into this interface makes the interface its owner
				// through InterfaceHasOperation.
				this.Operations.Add(targetInterfaceOperation);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Disconnects an element from the current element.
		/// </summary>
		/// <param name="sourceElement">The element from which the current element will be disconnected.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation targetInterfaceOperation = sourceElement as global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation;
			if (targetInterfaceOperation != null)
			{
				// Every link between this interface and the operation is removed, not only the
				// first one found.
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.GetLinks(this, targetInterfaceOperation))
				{
					// The role ids say which ends are deleted along with the link, as the Delete
					// overload defines.
					link.Delete(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion // Merge methods
	}
	/// <summary>
	/// DomainClass InterfaceOperation.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("6664ef06-73c1-420f-ba00-85a1bdccefcf")]
	[global::System.CLSCompliant(true)]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.InterfaceOperation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class InterfaceOperation : Operation
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// InterfaceOperation domain class id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6664ef06, 0x73c1, 0x420f, 0xba, 0x00, 0x85, 0xa1, 0xbd, 0xcc, 0xef, 0xcf);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public InterfaceOperation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public InterfaceOperation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Opposite roles
		/// <summary>
		/// Returns ModelInterface object linked via the InterfaceHasOperation element.
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelInterface Interface
		{
			[DebuggerStepThrough]
			get
			{
				// Null when the operation is not owned by an interface.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelInterface;
			}
			[DebuggerStepThrough]
			set
			{
				// Changes the InterfaceHasOperation link, so it needs an open transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId, value);
			}
		}
		#endregion // Opposite roles
	}
	/// <summary>
	/// DomainClass MultipleAssociation.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("ef7634fa-51ec-4ad8-81b1-3772c3f2f8be")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class MultipleAssociation : ModelType
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// MultipleAssociation domain class id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0xef7634fa, 0x51ec, 0x4ad8, 0x81, 0xb1, 0x37, 0x72, 0xc3, 0xf2, 0xf8, 0xbe);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public MultipleAssociation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after the instance is created</param>
		public MultipleAssociation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Collection properties
		/// <summary>
		/// Returns read-only list of <see cref="global::dorbevo.Modelling.ClassDiagrams.ModelClass"/>.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> Types
		{
			[DebuggerStepThrough]
			get
			{
				// Holds the classes joined to this hub through MultipleAssociationRole links. The
				// list is built fresh on every call.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>(this, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId);
			}
		}
		#endregion
		#region Opposite roles
		/// <summary>
		/// Returns ModelClass object linked via the AssociationClassRelationship element.
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass AssociationClass
		{
			[DebuggerStepThrough]
			get
			{
				// The class that carries the association's own attributes, linked through
				// AssociationClassRelationship. Null when there is none.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
			}
			[DebuggerStepThrough]
			set
			{
				// Changes the AssociationClassRelationship link, so it needs an open store
				// transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId, value);
			}
		}
		#endregion // Opposite roles
	}
	public static class ConnectAssociation
	{
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			// Association drags may start from a multiple-association hub or from a class.
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation)
			{
				return true;
			}
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Only classes are accepted as association targets. A hub is never a target, so a hub is
		/// always on the source side of its role links.
		/// </summary>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// A null source with a non-null target throws. Both null gives false. A null target gives
		/// the source check alone, so a drag can be validated before it ends.
		/// </summary>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new global::System.ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool acceptSource = CanAcceptSource(candidateSource);
			if (!acceptSource || candidateTarget == null)
			{
				return acceptSource;
			}
			// An n-ary association hub may link only to a class. Each such link becomes a
			// MultipleAssociationRole, one per participating class.
			if (candidateSource is global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation && candidateTarget is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			// Two classes joined directly get a plain binary Association. Unlike generalization,
			// duplicates and self-links are not refused here, so one pair may carry several
			// associations.
			if (candidateSource is global::dorbevo.Modelling.ClassDiagrams.ModelClass && candidateTarget is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			return false;
		}
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new global::System.ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new global::System.ArgumentNullException("target");
			}
			// The accept check is repeated, so a direct call with an invalid pair ends in the
			// exception below rather than creating a link.
			if (CanAcceptSourceAndTarget(source, target))
			{

				if (source is global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation && target is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
				{
					global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation sourceElement = (global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation)source;
					global::dorbevo.Modelling.ClassDiagrams.ModelClass targetElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)target;
					// Creating the link adds the class to the association's Types collection. This
					// must run inside a store transaction.
					global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole newElement = new MultipleAssociationRole(sourceElement, targetElement);
					// A unique name is assigned only if the role link class has a name property,
					// so generated names do not clash.
					if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newElement))
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newElement);
					}
					return newElement;
				}
				if (source is global::dorbevo.Modelling.ClassDiagrams.ModelClass && target is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
				{
					global::dorbevo.Modelling.ClassDiagrams.ModelClass sourceElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)source;
					global::dorbevo.Modelling.ClassDiagrams.ModelClass targetElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)target;
					// The source and target order decides which class fills each association end.
					global::dorbevo.Modelling.ClassDiagrams.Association newElement = new Association(sourceElement, targetElement);
					if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newElement))
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newElement);
					}
					return newElement;
				}
			}
			// Reached for any refused or unmatched pair. Callers should test
			// CanAcceptSourceAndTarget first.
			throw new global::System.InvalidOperationException();
		}
	}
	public static class ConnectGeneralization
	{
		/// <summary>
		/// A generalization drag may start on an interface, which leads to Implementation, or on a
		/// class, which leads to Generalization.
		/// </summary>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelInterface)
			{
				return true;
			}
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			return false;
		}
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				return true;
			}
			// Any ModelType is accepted as a target, because an interface may be implemented by
			// any type. The class test above is already covered by this one whenever ModelClass
			// derives from ModelType.
			if (candidate is global::dorbevo.Modelling.ClassDiagrams.ModelType)
			{
				return true;
			}
			return false;
		}
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source with a non-null target is treated as a caller error and throws. When
			// both are null, the call simply answers false.
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new global::System.ArgumentNullException("candidateSource");
				}
				return false;
			}
			// When the target is still null, the answer depends on the source alone. The tool uses
			// this to decide whether a drag may start before a target is known.
			bool acceptSource = CanAcceptSource(candidateSource);
			if (!acceptSource || candidateTarget == null)
			{
				return acceptSource;
			}
			// An interface dragged onto any ModelType creates an Implementation link, not a
			// Generalization, even though this class is named ConnectGeneralization. The interface
			// is the source and the ModelType is the target. If an Implementation link already
			// joins this exact pair, the connection is refused, so duplicates never arise.
			if (candidateSource is global::dorbevo.Modelling.ClassDiagrams.ModelInterface && candidateTarget is global::dorbevo.Modelling.ClassDiagrams.ModelType)
			{
				global::dorbevo.Modelling.ClassDiagrams.ModelInterface sourceElement = (global::dorbevo.Modelling.ClassDiagrams.ModelInterface)candidateSource;
				global::dorbevo.Modelling.ClassDiagrams.ModelType targetElement = (global::dorbevo.Modelling.ClassDiagrams.ModelType)candidateTarget;
				// The cast results cannot be null once the type tests pass. The deciding part is
				// the count of existing links between this ordered pair.
				if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.ClassDiagrams.Implementation.GetLinks(sourceElement, targetElement).Count > 0)
				{
					return false;
				}
				return true;
			}
			if (candidateSource is global::dorbevo.Modelling.ClassDiagrams.ModelClass && candidateTarget is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
			{
				global::dorbevo.Modelling.ClassDiagrams.ModelClass sourceElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)candidateSource;
				global::dorbevo.Modelling.ClassDiagrams.ModelClass targetElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)candidateTarget;
				// A class target that already has a link to a superclass is refused. Because the
				// target gains the superclass role here, each class ends up with at most one
				// superclass, so single inheritance holds.
				if (targetElement == null || global::dorbevo.Modelling.ClassDiagrams.Generalization.GetLinkToSuperclass(targetElement) != null)
				{
					return false;
				}
				// The same pair is never generalized twice. A second drag between the same two
				// classes is refused while the first link still exists.
				if (targetElement == null || sourceElement == null || global::dorbevo.Modelling.ClassDiagrams.Generalization.GetLinks(sourceElement, targetElement).Count > 0)
				{
					return false;
				}
				return true;
			}
			return false;
		}
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new global::System.ArgumentNullException("source");
			}
			// Unlike the accept check, Connect requires both ends to be non-null.
			if (target == null)
			{
				throw new global::System.ArgumentNullException("target");
			}
			// The pair is checked again here, so callers that skip the check still cannot create
			// an inheritance cycle of depth one, a second superclass, or a duplicate link.
			if (CanAcceptSourceAndTarget(source, target))
			{

				// The branches must test the same type pairs, in the same order, as
				// CanAcceptSourceAndTarget. If a pair passes the check but matches no branch, the
				// call falls through to the exception below.
				if (source is global::dorbevo.Modelling.ClassDiagrams.ModelInterface && target is global::dorbevo.Modelling.ClassDiagrams.ModelType)
				{
					global::dorbevo.Modelling.ClassDiagrams.ModelInterface sourceElement = (global::dorbevo.Modelling.ClassDiagrams.ModelInterface)source;
					global::dorbevo.Modelling.ClassDiagrams.ModelType targetElement = (global::dorbevo.Modelling.ClassDiagrams.ModelType)target;
					// The Implementation constructor links the elements inside the store. The call
					// must run inside an open store transaction, or the store rejects the change.
					global::dorbevo.Modelling.ClassDiagrams.Implementation newElement = new Implementation(sourceElement, targetElement);
					// A unique name is given only when the link class declares a name property.
					// Without this step, two links could share the default name.
					if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newElement))
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newElement);
					}
					return newElement;
				}
				if (source is global::dorbevo.Modelling.ClassDiagrams.ModelClass && target is global::dorbevo.Modelling.ClassDiagrams.ModelClass)
				{
					global::dorbevo.Modelling.ClassDiagrams.ModelClass sourceElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)source;
					global::dorbevo.Modelling.ClassDiagrams.ModelClass targetElement = (global::dorbevo.Modelling.ClassDiagrams.ModelClass)target;
					// The source becomes the subclass and the target the superclass. This matches
					// the superclass test on the target in the accept check.
					global::dorbevo.Modelling.ClassDiagrams.Generalization newElement = new Generalization(sourceElement, targetElement);
					if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(newElement))
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(newElement);
					}
					return newElement;
				}
			}
			// Reached when the pair is refused, or accepted by no branch. No link is created in
			// that case.
			throw new global::System.InvalidOperationException();
		}
	}
}
