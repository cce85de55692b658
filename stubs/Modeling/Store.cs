// Stand-in for the modelling SDK's Store, partitions, transactions (with an undo log), element directory and factory, written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public partial class Store : IDisposable
	{
		internal readonly List<DomainModel> domainModels = new List<DomainModel>();
		internal bool quiet; // set while undoing or initializing: no undo entries, no rules

		public Store(IServiceProvider serviceProvider, params Type[] domainModelTypes)
		{
			DefaultPartition = new Partition(this);
			TransactionManager = new TransactionManager(this);
			ElementDirectory = new ElementDirectory();
			ElementFactory = new ElementFactory(this);
			LoadDomainModels(domainModelTypes);
		}

		/// <summary>Adds the domain models (a store made without them gets them here); the metadata and rules are read again.</summary>
		public void LoadDomainModels(params Type[] domainModelTypes)
		{
			foreach (Type t in domainModelTypes)
				domainModels.Add((DomainModel)Activator.CreateInstance(t, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { this }, null));
			DomainDataDirectory = new DomainDataDirectory(this);
			RuleManager = new RuleManager(this);
		}

		public Partition DefaultPartition { get; private set; }
		public TransactionManager TransactionManager { get; private set; }
		public ElementDirectory ElementDirectory { get; private set; }
		public ElementFactory ElementFactory { get; private set; }
		public DomainDataDirectory DomainDataDirectory { get; private set; }
		public RuleManager RuleManager { get; private set; }
		public bool TransactionActive { get { return TransactionManager.CurrentTransaction != null; } }
		/// <summary>True while a rollback replays its undo log (the stand-in has no undo or redo of its own).</summary>
		public bool InUndoRedoOrRollback { get; internal set; }
		public void Dispose() { }

		private readonly Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
		public IMonikerResolver FindMonikerResolver(Guid domainModelId) { IMonikerResolver r; monikerResolvers.TryGetValue(domainModelId, out r); return r; }
		public void AddMonikerResolver(Guid domainModelId, IMonikerResolver resolver) { monikerResolvers[domainModelId] = resolver; }

		internal void Log(Action undo)
		{
			Transaction t = TransactionManager.CurrentTransaction;
			if (t != null && !quiet) t.undo.Add(undo);
		}

		internal void Quietly(Action a)
		{
			bool was = quiet; quiet = true;
			try { a(); } finally { quiet = was; }
		}

		/// <summary>The chained closure filters that all domain models of the store give for the type.</summary>
		internal IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> roots)
		{
			ChainingElementVisitorFilter chain = new ChainingElementVisitorFilter();
			foreach (DomainModel m in domainModels)
			{
				IElementVisitorFilter f = m.GetClosureFilter(type, roots);
				if (f != null) chain.AddFilter(f);
			}
			return chain;
		}
	}

	public class Partition
	{
		internal Partition(Store store) { Store = store; }
		public Store Store { get; private set; }
		public DomainDataDirectory DomainDataDirectory { get { return Store.DomainDataDirectory; } }
	}

	public partial class TransactionManager
	{
		private readonly Store store;
		internal TransactionManager(Store store) { this.store = store; }
		public Transaction CurrentTransaction { get; internal set; }
		public Transaction BeginTransaction(string name) { return BeginTransaction(name, false); }
		public Transaction BeginTransaction(string name, bool isSerializing)
		{
			Transaction t = new Transaction(store, isSerializing, CurrentTransaction);
			CurrentTransaction = t;
			return t;
		}
	}

	public partial class Transaction : IDisposable
	{
		private readonly Store store;
		private readonly bool serializing;
		internal readonly List<Action> undo = new List<Action>();
		internal readonly List<Action> localCommit = new List<Action>();
		internal readonly List<Action> topLevelCommit = new List<Action>();

		internal Transaction(Store store, bool isSerializing, Transaction parent)
		{
			this.store = store; serializing = isSerializing; Parent = parent;
			IsActive = true;
		}

		public Transaction Parent { get; private set; }
		public bool IsActive { get; private set; }
		public bool IsSerializing { get { return serializing || (Parent != null && Parent.IsSerializing); } }
		public Transaction TopLevelTransaction { get { return Parent == null ? this : Parent.TopLevelTransaction; } }

		/// <summary>A serializing transaction first resolves the monikers read (SimpleMonikerResolver); LocalCommit rules run at this commit; at the outermost commit the TopLevelCommit rules run until no change adds more.</summary>
		public void Commit()
		{
			if (serializing) SimpleMonikerResolver.ResolveMonikers(store);
			Drain(localCommit);
			if (Parent == null) Drain(topLevelCommit);
			else Parent.undo.AddRange(undo);
			End();
		}

		private static void Drain(List<Action> queue)
		{
			while (queue.Count > 0)
			{
				Action a = queue[0];
				queue.RemoveAt(0);
				a();
			}
		}

		public void Rollback()
		{
			store.InUndoRedoOrRollback = true;
			try { store.Quietly(() => { for (int i = undo.Count - 1; i >= 0; i--) undo[i](); }); }
			finally { store.InUndoRedoOrRollback = false; }
			undo.Clear();
			End();
		}

		private void End()
		{
			if (!IsActive) return;
			IsActive = false;
			store.TransactionManager.CurrentTransaction = Parent;
		}

		public void Dispose() { if (IsActive) Rollback(); }
	}

	public class ElementDirectory
	{
		internal readonly List<ModelElement> elements = new List<ModelElement>();
		public IList<ModelElement> AllElements { get { return elements.AsReadOnly(); } }
	}

	public class ElementFactory
	{
		private readonly Store store;
		internal ElementFactory(Store store) { this.store = store; }

		/// <summary>The property id of a PropertyAssignment that gives a new element its Id.</summary>
		public static readonly Guid IdPropertyAssignment = new Guid("5a1c3f7e-0d2b-4c41-9a55-2f1d0e6b7cff");

		public ModelElement CreateElement(Guid domainClassId) { return CreateElement(store.DefaultPartition, domainClassId, new PropertyAssignment[0]); }

		/// <summary>Goes through the owning domain model's CreateElement / CreateElementLink.</summary>
		internal ModelElement CreateElement(Partition partition, Guid domainClassId, PropertyAssignment[] properties)
		{
			DomainClassInfo info = store.DomainDataDirectory.GetDomainClass(domainClassId);
			return info.DomainModel.model.CreateElement(partition, info.ImplementationClass, properties);
		}

		internal ElementLink CreateElementLink(Partition partition, Guid domainClassId, RoleAssignment[] roles, PropertyAssignment[] properties)
		{
			DomainClassInfo info = store.DomainDataDirectory.GetDomainClass(domainClassId);
			return info.DomainModel.model.CreateElementLink(partition, info.ImplementationClass, roles, properties);
		}
	}
}
