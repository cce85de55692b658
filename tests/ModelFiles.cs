using System;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Tests
{
	/// <summary>What the designers' save and load tests compare: a store written out as sorted lines, and the files they use.</summary>
	static class ModelFiles
	{
		public static string TempFile(string extension, string content = null)
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + extension);
			if (content != null) System.IO.File.WriteAllText(file, content);
			return file;
		}

		/// <summary>Runs a load inside a serializing transaction of the caller's and commits it, as a designer's document does.</summary>
		public static T InLoadTransaction<T>(Store store, Func<T> load)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
			{
				T read = load();
				if (t.IsActive) t.Commit();
				return read;
			}
		}

		/// <summary>Each element and link of the domain model with its properties and role players, and each shape with its subject and bounds or ends, sorted.</summary>
		public static string[] Describe(Store s, Guid domainModelId)
		{
			Func<ModelElement, string> name = e => e.GetType().Name + (e is ElementLink ? "" : ":" + SerializationUtilities.GetElementName(e));
			return s.ElementDirectory.AllElements.Where(e => !(e is ShapeElement) && e.GetDomainClass().DomainModel.Id == domainModelId)
				.Select(e => name(e) + (e is ElementLink ? " [" + string.Join(" -> ", ((ElementLink)e).LinkedElements.Select(name)) + "]" : "")
					+ string.Concat(e.GetDomainClass().AllDomainProperties.Select(p => " " + p.Name + "=" + p.GetValue(e))))
				.Concat(s.ElementDirectory.AllElements.OfType<ShapeElement>().Where(x => !(x is Diagram) && !(x is Compartment) && x.ModelElement != null)
					.Select(x => x.GetType().Name + " " + name(x.ModelElement) + " " + (x is NodeShape ? ((NodeShape)x).AbsoluteBounds.ToString() : name(((BinaryLinkShape)x).FromShape.ModelElement) + " -> " + name(((BinaryLinkShape)x).ToShape.ModelElement))))
				.OrderBy(x => x).ToArray();
		}
	}
}
