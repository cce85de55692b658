/*
 * Validation methods on the model root check the types it holds. Generalization chains among
 * classes and implementation graphs among interfaces must not loop, type names must be unique, and
 * moniker resolution must not be ambiguous. Both loop checks walk depth-first, keeping the current
 * path on a stack and finished nodes in a dictionary. Meeting a node already on the path throws
 * ValidationLoopException, which the outer method catches, so the walk stops and at most one loop
 * error is logged per run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ClassDiagrams
{
	partial class ModelRoot
	{
		#region ValidateNoGeneralizationLoops - NamedElement
		/// <summary>Validates that no generalization loops are formed</summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateNoGeneralizationLoops(ValidationContext context)
		{
			try
			{
				// Shared across every starting class, so each class's chain is walked once; only
				// the keys matter, the string values are placeholders.
				Dictionary<ModelClass, string> doneNodes = new Dictionary<ModelClass, string>();
				foreach (ModelType modelType in Types)
				{
					ModelClass modelClass = modelType as ModelClass;
					if (modelClass != null &&
						!doneNodes.ContainsKey(modelClass))
					{
						// A fresh stack per start, so the path holds only the chain reached from
						// this class.
						ValidationHelperNoGeneralizationLoops(modelClass, new Stack<ModelClass>(), doneNodes);
					}
				}
			}
			catch (ValidationLoopException e)
			{
				// The first loop found aborts the whole walk; further loops surface only after it
				// is removed.
				NamedElement problem = e.Problem;
				string message = string.Format(CultureInfo.CurrentCulture, Validation.Resource.ValidationNoLoop, "Generalization", problem.Name);
				context.LogError(message, "ValidateModelClassGeneralizationLoop", problem);
			}
		}
		private void ValidationHelperNoGeneralizationLoops(ModelClass toCheck, Stack<ModelClass> currentPath, Dictionary<ModelClass, string> doneNodes)
		{
			// Example: A's superclass is B and B's superclass is A. Starting at A pushes A, visits
			// B, pushes B, then visits A, which is on the path, so A is reported.
			if (currentPath.Contains(toCheck))
			{
				throw new ValidationLoopException(toCheck);
			}
			// A finished node was already shown to end without a loop, so reaching it from another
			// start stops there.
			if (!doneNodes.ContainsKey(toCheck))
			{
				currentPath.Push(toCheck);
				if (toCheck.Superclass != null)
				{
					ValidationHelperNoGeneralizationLoops(toCheck.Superclass, currentPath, doneNodes);
				}
				// Popping before marking done keeps the stack equal to the chain from the start
				// down to the caller.
				currentPath.Pop();
				doneNodes[toCheck] = "";
			}
		}
		#endregion
		#region ValidateNoImplementationLoops - NamedElement
		/// <summary>Validates that no implementation loops are formed</summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateNoImplementationLoops(ValidationContext context)
		{
			try
			{
				Dictionary<ModelInterface, string> doneNodes = new Dictionary<ModelInterface, string>();
				foreach (ModelType modelType in Types)
				{
					ModelInterface modelInterface = modelType as ModelInterface;
					if (modelInterface != null &&
						!doneNodes.ContainsKey(modelInterface))
					{
						ValidationHelperNoImplementationLoops(modelInterface, new Stack<ModelInterface>(), doneNodes);
					}
				}
			}
			catch (ValidationLoopException e)
			{
				NamedElement problem = e.Problem;
				string message = string.Format(CultureInfo.CurrentCulture, Validation.Resource.ValidationNoLoop, "Implementation", problem.Name);
				context.LogError(message, "ValidateModelInterfaceImplementationLoop", problem);
			}
		}
		private void ValidationHelperNoImplementationLoops(ModelInterface toCheck, Stack<ModelInterface> currentPath, Dictionary<ModelInterface, string> doneNodes)
		{
			if (currentPath.Contains(toCheck))
			{
				throw new ValidationLoopException(toCheck);
			}
			if (!doneNodes.ContainsKey(toCheck))
			{
				currentPath.Push(toCheck);
				// An interface can implement several interfaces, so the walk branches here; a
				// diamond, two routes to one interface, is no loop because that interface is never
				// on the path twice.
				foreach (ModelInterface interfaceImplements in toCheck.Implements)
				{
					ValidationHelperNoImplementationLoops(interfaceImplements, currentPath, doneNodes);
				}
				currentPath.Pop();
				doneNodes[toCheck] = "";
			}
		}
		#endregion
		#region ValidateMonikerAmbiguity
		/// <summary>
		/// Validates that no ambiguity exists in Monikers resolved by SimpleMonikerResolver
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Load | ValidationCategories.Open)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// The check is skipped while the active top-level transaction is serializing.
			if (Store.TransactionActive && Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
			{
				return;
			}
			// Resolvers are keyed by domain model Id, matched against each element's domain model
			// below.
			IDictionary<Guid, IMonikerResolver> monikerResolvers = ClassDiagramsSerializationHelper.Instance.GetMonikerResolvers(Store);
			foreach (ModelElement element in Store.ElementDirectory.AllElements)
			{
				Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				IMonikerResolver resolver = null;
				if (monikerResolvers.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
					SimpleMonikerResolver simpleMonikerResolver = resolver as SimpleMonikerResolver;
					if (simpleMonikerResolver != null)
					{
						try
						{
							// Feeding every element to its resolver raises
							// AmbiguousMonikerException when a moniker is taken twice; the error
							// names both elements and the loop goes on.
							simpleMonikerResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ex)
						{
							context.LogError(
								string.Format(
									CultureInfo.CurrentCulture,
									ClassDiagramsDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"),
									ex.Moniker,
									SerializationUtilities.GetElementName(element),
									SerializationUtilities.GetElementName(ex.Element)
								),
								"AmbiguousMoniker",
								this,
								ex.Element);
						}
					}
				}
			}
			
			// Once all elements are processed, each simple resolver is disposed and the dictionary
			// is emptied.
			foreach (IMonikerResolver resolver in monikerResolvers.Values)
			{
				SimpleMonikerResolver simpleMonikerResolver = resolver as SimpleMonikerResolver;
				if (simpleMonikerResolver != null)
				{
					simpleMonikerResolver.Dispose();
				}
			}
			monikerResolvers.Clear();
		}
		#endregion

		#region ValidateTypeUniqueName - ModelType
		/// <summary>Validates that no duplciate types are defined</summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateTypeUniqueName(ValidationContext context)
		{
			// The first type with a name is kept; each later type with that name logs one error
			// pairing it with the first, so three types named alike give two errors.
			Dictionary<string, ModelType> allNames = new Dictionary<string, ModelType>();
			foreach (ModelType modelType in Types)
			{
				ModelType foundModelType = null;
				if (allNames.TryGetValue(modelType.Name, out foundModelType))
				{
					String message = String.Format(CultureInfo.CurrentUICulture, Validation.Resource.DuplicateTypeError, modelType.Name);
					context.LogError(message, "ClassDiagramError 01", foundModelType, modelType);
				}
				else
				{
					allNames[modelType.Name] = modelType;
				}
			}
		}
		#endregion
	}
}
