// Stand-in for the modelling SDK's validation (attributes, categories, context, controller and messages), written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
	/// <summary>
	/// Only Enabled exists in this stub, while the SDK's ValidationState also has Disabled and
	/// Inherited.
	/// </summary>
	public enum ValidationState { Enabled }
	public enum ViolationType { Error, Warning }

	[Flags]
	public enum ValidationCategories { Open = 1, Save = 2, Menu = 4, Load = 8 }

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ValidationStateAttribute : Attribute
	{
		public ValidationStateAttribute(ValidationState state) { State = state; }
		public ValidationState State { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ValidationMethodAttribute : Attribute
	{
		public ValidationMethodAttribute(ValidationCategories categories) { Categories = categories; }
		public ValidationCategories Categories { get; private set; }
	}

	public sealed class ValidationMessage
	{
		internal ValidationMessage(ViolationType type, string description, string code, ModelElement[] elements)
		{
			Type = type; Description = description; Code = code; Elements = Array.AsReadOnly(elements ?? new ModelElement[0]);
		}
		public ViolationType Type { get; private set; }
		public string Description { get; private set; }
		public string Code { get; private set; }
		public IList<ModelElement> Elements { get; private set; }
		public override string ToString() { return Type + " " + Code + ": " + Description; }
	}

	public class ValidationContext
	{
		internal readonly List<ValidationMessage> messages = new List<ValidationMessage>();
		internal ValidationContext() { }
		public void LogError(string description, string code, params ModelElement[] elements) { LogViolation(ViolationType.Error, description, code, elements); }
		public void LogWarning(string description, string code, params ModelElement[] elements) { LogViolation(ViolationType.Warning, description, code, elements); }
		public void LogViolation(ViolationType type, string description, string code, params ModelElement[] elements) { messages.Add(new ValidationMessage(type, description, code, elements)); }
	}

	/// <summary>
	/// Runs, on each element whose class has [ValidationState(Enabled)] (inherited too), every [ValidationMethod]
	/// of the asked categories that the class or its bases declare, private ones included; keeps what they log.
	/// </summary>
	public partial class ValidationController
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();
		public IList<ValidationMessage> ValidationMessages { get { return messages.AsReadOnly(); } }

		public bool Validate(Store store, ValidationCategories categories)
		{
			messages.Clear();
			ValidationContext context = new ValidationContext();
			foreach (ModelElement element in store.ElementDirectory.AllElements.ToList())
			{
				if (element.IsDeleted || !element.GetType().GetCustomAttributes(typeof(ValidationStateAttribute), true).Cast<ValidationStateAttribute>().Any(s => s.State == ValidationState.Enabled)) continue;
				for (Type t = element.GetType(); t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (m.GetCustomAttributes(typeof(ValidationMethodAttribute), false).Cast<ValidationMethodAttribute>().Any(a => (a.Categories & categories) != 0)) m.Invoke(element, new object[] { context });
					}
			}
			messages.AddRange(context.messages);
			foreach (ValidationMessage m in context.messages) Notify(m);
			return !messages.Any(m => m.Type == ViolationType.Error);
		}
	}
}
