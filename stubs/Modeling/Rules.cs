// Stand-in for the modelling SDK's rules (RuleOn, fire times, the rule bases and their event arguments, the rule manager), written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	public enum TimeToFire { Inline, LocalCommit, TopLevelCommit }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RuleOnAttribute : Attribute
	{
		public RuleOnAttribute(Type typeRuleOn) { TypeRuleOn = typeRuleOn; FireTime = TimeToFire.TopLevelCommit; }
		public Type TypeRuleOn { get; private set; }
		public TimeToFire FireTime { get; set; }
		public int Priority { get; set; }
		public bool InitiallyDisabled { get; set; }
	}

	public abstract class Rule { }
	public abstract class AddRule : Rule { public virtual void ElementAdded(ElementAddedEventArgs e) { } }
	public abstract class DeleteRule : Rule { public virtual void ElementDeleted(ElementDeletedEventArgs e) { } }
	public abstract class ChangeRule : Rule { public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e) { } }
	public abstract class RolePlayerChangeRule : Rule { public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e) { } }
	public abstract class RolePlayerPositionChangeRule : Rule { public virtual void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e) { } }

	public class ElementEventArgs : EventArgs
	{
		public ElementEventArgs(ModelElement element) { ModelElement = element; }
		public ModelElement ModelElement { get; private set; }
	}
	public class ElementAddedEventArgs : ElementEventArgs { public ElementAddedEventArgs(ModelElement element) : base(element) { } }
	public class ElementDeletedEventArgs : ElementEventArgs { public ElementDeletedEventArgs(ModelElement element) : base(element) { } }

	public class ElementPropertyChangedEventArgs : ElementEventArgs
	{
		public ElementPropertyChangedEventArgs(ModelElement element, DomainPropertyInfo property, object oldValue) : base(element)
		{
			DomainProperty = property; OldValue = oldValue;
		}
		public DomainPropertyInfo DomainProperty { get; private set; }
		public object OldValue { get; private set; }
	}

	public class RolePlayerChangedEventArgs : ElementEventArgs
	{
		public RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo role, ModelElement oldRolePlayer, ModelElement newRolePlayer) : base(link)
		{
			DomainRole = role; OldRolePlayer = oldRolePlayer; NewRolePlayer = newRolePlayer;
		}
		public ElementLink ElementLink { get { return (ElementLink)ModelElement; } }
		public DomainRoleInfo DomainRole { get; private set; }
		public DomainRelationshipInfo DomainRelationship { get { return DomainRole.DomainRelationship; } }
		public ModelElement OldRolePlayer { get; private set; }
		public ModelElement NewRolePlayer { get; private set; }
	}

	/// <summary>An element playing CounterpartDomainRole moved within the ordered links of SourceElement.</summary>
	public class RolePlayerOrderChangedEventArgs : EventArgs
	{
		public RolePlayerOrderChangedEventArgs(ModelElement sourceElement, DomainRoleInfo counterpartDomainRole)
		{
			SourceElement = sourceElement; CounterpartDomainRole = counterpartDomainRole;
		}
		public ModelElement SourceElement { get; private set; }
		public DomainRoleInfo CounterpartDomainRole { get; private set; }
		/// <summary>The element that moved (the player of CounterpartDomainRole).</summary>
		public ModelElement CounterpartRolePlayer { get; internal set; }
		public DomainRelationshipInfo DomainRelationship { get { return CounterpartDomainRole.DomainRelationship; } }
	}

	/// <summary>Holds one entry per RuleOn of every rule type the domain models list; fires them for the class and its subclasses.</summary>
	public sealed class RuleManager
	{
		private sealed class Entry { public Rule Rule; public RuleOnAttribute On; public bool Enabled; }
		private readonly List<Entry> entries = new List<Entry>();
		private readonly Store store;

		internal RuleManager(Store store)
		{
			this.store = store;
			foreach (Type t in store.domainModels.SelectMany(m => m.Types).Where(t => typeof(Rule).IsAssignableFrom(t)).Distinct())
			{
				Rule rule = (Rule)Activator.CreateInstance(t, true);
				foreach (RuleOnAttribute on in t.GetCustomAttributes(typeof(RuleOnAttribute), false))
					entries.Add(new Entry { Rule = rule, On = on, Enabled = !on.InitiallyDisabled });
			}
			entries.Sort((a, b) => a.On.Priority.CompareTo(b.On.Priority));
		}

		public void EnableRule(Type ruleType) { foreach (Entry e in entries.Where(e => e.Rule.GetType() == ruleType)) e.Enabled = true; }
		public void DisableRule(Type ruleType) { foreach (Entry e in entries.Where(e => e.Rule.GetType() == ruleType)) e.Enabled = false; }

		/// <summary>Inline rules run now; LocalCommit ones at the commit of the current transaction, TopLevelCommit ones at the outermost commit.</summary>
		internal void Fire<T>(ModelElement element, Action<T> call) where T : Rule
		{
			if (store.quiet) return;
			Type type = element.GetType();
			foreach (Entry entry in entries.Where(e => e.Enabled && e.Rule is T && e.On.TypeRuleOn.IsAssignableFrom(type)).GroupBy(e => e.Rule).Select(g => g.First()).ToList())
			{
				Transaction t = store.TransactionManager.CurrentTransaction;
				Action run = () => { if (entry.Enabled) call((T)entry.Rule); };
				// With no open transaction, every matching rule runs at once, whatever its fire
				// time. In the SDK a store cannot be changed outside a transaction at all, so this
				// case does not arise there.
				if (t == null || entry.On.FireTime == TimeToFire.Inline) run();
				else if (entry.On.FireTime == TimeToFire.LocalCommit) t.localCommit.Add(run);
				else t.TopLevelTransaction.topLevelCommit.Add(run);
			}
		}
	}
}
