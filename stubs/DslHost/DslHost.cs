// Stand-in for Visual Studio as the designers' host: it loads a language's domain model, opens a model
// file and its diagram through the designer's serialization helper, turns each command into the call a
// user gesture makes, validates and saves. Painting, windows and the mouse are not rebuilt.
//   mono DslHost.exe <language> <model file> [command ...]
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

static class DslHost
{
	/// <summary>What the host needs of one designer.</summary>
	sealed class Language
	{
		public Type DomainModel;
		public Action<Store> EnableDiagramRules;
		public Func<IServiceProvider, IList<ModelingToolboxItem>> Toolbox;
		public Func<SerializationResult, Store, string, Diagram> Load;
		public Action<SerializationResult, Diagram, string, string> Save;
		public Type DirectiveProcessor;
	}

	static readonly Dictionary<string, Language> Languages = new Dictionary<string, Language>
	{
		{ "dratenix", new Language {
			DomainModel = typeof(dratenix.Dsl.dratenixDomainModel),
			EnableDiagramRules = dratenix.Dsl.dratenixDomainModel.EnableDiagramRules,
			Toolbox = sp => new dratenix.Dsl.dratenixToolboxHelper(sp).CreateToolboxItems(),
			Load = (result, store, file) => DiagramOf(dratenix.Dsl.dratenixSerializationHelper.Instance.LoadModelAndDiagram(result, store, file, file + ".diagram", null, new ValidationController())),
			Save = (result, diagram, model, diagramFile) => dratenix.Dsl.dratenixSerializationHelper.Instance.SaveModelAndDiagram(result, (dratenix.Dsl.PersistentObjectModel)diagram.ModelElement, model, (dratenix.Dsl.dratenixDiagram)diagram, diagramFile),
		} },
		{ "activity", new Language {
			DomainModel = typeof(dorbevo.Modelling.ActivityDiagram.ActivityDomainModel),
			EnableDiagramRules = dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.EnableDiagramRules,
			Toolbox = sp => new dorbevo.Modelling.ActivityDiagram.ActivityToolboxHelper(sp).CreateToolboxItems(),
			Load = InTransaction((result, store, file, diagramFile) => dorbevo.Modelling.ActivityDiagram.ActivitySerializationHelper.Instance.LoadModelAndDiagram(result, store, file, diagramFile, null, new ValidationController())),
			Save = (result, diagram, model, diagramFile) => dorbevo.Modelling.ActivityDiagram.ActivitySerializationHelper.Instance.SaveModelAndDiagram(result, (dorbevo.Modelling.ActivityDiagram.FlowGraph)diagram.ModelElement, model, (dorbevo.Modelling.ActivityDiagram.ActivityDiagram)diagram, diagramFile),
		} },
		{ "classes", new Language {
			DomainModel = typeof(dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel),
			EnableDiagramRules = dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.EnableDiagramRules,
			Toolbox = sp => new dorbevo.Modelling.ClassDiagrams.ClassDiagramsToolboxHelper(sp).CreateToolboxItems(),
			Load = (result, store, file) => DiagramOf(dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationHelper.Instance.LoadModelAndDiagram(result, store, file, file + ".diagram", null, new ValidationController())),
			Save = (result, diagram, model, diagramFile) => dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationHelper.Instance.SaveModelAndDiagram(result, (dorbevo.Modelling.ClassDiagrams.ModelRoot)diagram.ModelElement, model, (dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram)diagram, diagramFile),
			DirectiveProcessor = typeof(dorbevo.Modelling.ClassDiagrams.TAClassDiagramsDirectiveProcessor),
		} },
		{ "components", new Language {
			DomainModel = typeof(dorbevo.Modelling.Components.ComponentsDesignerDomainModel),
			EnableDiagramRules = dorbevo.Modelling.Components.ComponentsDesignerDomainModel.EnableDiagramRules,
			Toolbox = sp => new dorbevo.Modelling.Components.ComponentsDesignerToolboxHelper(sp).CreateToolboxItems(),
			Load = InTransaction((result, store, file, diagramFile) => dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper.Instance.LoadModelAndDiagram(result, store, file, diagramFile, null, new ValidationController())),
			Save = (result, diagram, model, diagramFile) => dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper.Instance.SaveModelAndDiagram(result, (dorbevo.Modelling.Components.ComponentModel)diagram.ModelElement, model, (dorbevo.Modelling.Components.ComponentDiagram)diagram, diagramFile),
			DirectiveProcessor = typeof(dorbevo.Modelling.Components.TAComponentsDirectiveProcessor),
		} },
		{ "states", new Language {
			DomainModel = typeof(dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel),
			EnableDiagramRules = dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.EnableDiagramRules,
			Toolbox = sp => new dorbevo.Modelling.StateDiagrams.StateDiagramsToolboxHelper(sp).CreateToolboxItems(),
			Load = InTransaction((result, store, file, diagramFile) => dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.LoadModelAndDiagram(result, store, file, diagramFile, null, new ValidationController())),
			Save = (result, diagram, model, diagramFile) => dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.SaveModelAndDiagram(result, (dorbevo.Modelling.StateDiagrams.StateGraph)diagram.ModelElement, model, (dorbevo.Modelling.StateDiagrams.StateDiagram)diagram, diagramFile),
			DirectiveProcessor = typeof(dorbevo.Modelling.StateDiagrams.TAStateDiagramsDirectiveProcessor),
		} },
		{ "usecases", new Language {
			DomainModel = typeof(dorbevo.Modelling.UseCases.UseCasesDomainModel),
			EnableDiagramRules = dorbevo.Modelling.UseCases.UseCasesDomainModel.EnableDiagramRules,
			Toolbox = sp => new dorbevo.Modelling.UseCases.UseCasesToolboxHelper(sp).CreateToolboxItems(),
			Load = InTransaction((result, store, file, diagramFile) => dorbevo.Modelling.UseCases.UseCasesSerializationHelper.Instance.LoadModelAndDiagram(result, store, file, diagramFile, null, new ValidationController())),
			Save = (result, diagram, model, diagramFile) => dorbevo.Modelling.UseCases.UseCasesSerializationHelper.Instance.SaveModelAndDiagram(result, (dorbevo.Modelling.UseCases.UseCaseModel)diagram.ModelElement, model, (dorbevo.Modelling.UseCases.UseCaseDiagram)diagram, diagramFile),
			DirectiveProcessor = typeof(dorbevo.Modelling.UseCases.TAUseCasesDirectiveProcessor),
		} },
	};

	/// <summary>
	/// The activity, component, state and use-case helpers load (model file, diagram file) inside a transaction of their caller, as the designer's document
	/// does; a file that does not exist yet is read as an empty one (a new model), like a new document made from an empty template. The
	/// Open validation follows the load.
	/// </summary>
	static Func<SerializationResult, Store, string, Diagram> InTransaction(Func<SerializationResult, Store, string, string, ModelElement> load)
	{
		return (result, store, file) =>
		{
			string source = File.Exists(file) ? file : Path.GetTempFileName();
			using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
			{
				ModelElement root = load(result, store, source, file + ".diagram");
				if (source != file) File.Delete(source);
				if (t.IsActive) t.Commit();
				// The Open validation runs once the load has committed (the model's checks skip a serializing transaction).
				ValidationController open = new ValidationController();
				open.Validate(store, ValidationCategories.Open);
				foreach (ValidationMessage m in open.ValidationMessages) SerializationUtilities.AddValidationMessage(result, m);
				return DiagramOf(root);
			}
		};
	}

	static Store store;
	static Diagram diagram;
	static IList<ModelingToolboxItem> toolbox;

	static int Main(string[] args)
	{
		Language language;
		if (args.Length < 2 || !Languages.TryGetValue(args[0], out language))
		{
			Console.WriteLine("usage: DslHost <" + string.Join(" | ", Languages.Keys) + "> <model file> [command ...]");
			return 2;
		}
		string modelFile = Path.GetFullPath(args[1]);
		ServiceContainer services = new ServiceContainer();
		store = new Store(services, typeof(CoreDesignSurfaceDomainModel), language.DomainModel);
		language.EnableDiagramRules(store);
		toolbox = language.Toolbox(services);

		SerializationResult result = new SerializationResult();
		// The helper loads in its own serializing transactions and runs the Load/Open validation.
		diagram = language.Load(result, store, modelFile);
		Print(result);
		if (diagram == null)
		{
			Console.WriteLine("Cannot open " + modelFile);
			return 1;
		}
		Console.WriteLine((File.Exists(modelFile) ? "Opened " : "New model ") + modelFile);

		foreach (string command in args.Skip(2))
		{
			using (Transaction t = store.TransactionManager.BeginTransaction(command))
			{
				try
				{
					Run(language, modelFile, command);
					if (t.IsActive) t.Commit();
				}
				catch (Exception e)
				{
					Console.WriteLine(command + ": " + e.Message);
				}
			}
		}
		return 0;
	}

	static void Run(Language language, string modelFile, string command)
	{
		string[] words = command.Split(new[] { ':' }, 2);
		string argument = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "add":
			{
				string[] parts = argument.Split('@');
				ShapeElement target = parts.Length > 1 ? ShapeOf(Find(parts[1])) : diagram;
				if (Tool(parts[0]).Prototype == null) throw new ArgumentException(parts[0] + " is a connector tool (connect:" + parts[0] + ":Source:Target)");
				// Visual Studio merges a dropped tool's prototype at the point where it is
				// dropped, but this call passes no point.
				ElementGroup group = target.MergeElementGroupPrototype(Tool(parts[0]).Prototype);
				Console.WriteLine(group == null ? "add: " + parts[0] + " cannot go on " + NameOf(target.ModelElement) : "Added " + string.Join(", ", group.RootElements.Select(NameOf)));
				break;
			}
			case "connect":
			{
				string[] parts = argument.Split(':');
				DiagramView view = diagram.ActiveDiagramView ?? new DiagramView(diagram);
				view.SelectedToolboxItem = Tool(parts[0]);
				// In Visual Studio, the connect action becomes active as the mouse enters the
				// diagram with a connector tool selected, and it then follows two clicks. Here the
				// entry is raised by hand, and Connect gets both shapes in one call.
				diagram.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView));
				ConnectAction action = view.DiagramClientView.ActiveMouseAction as ConnectAction;
				string warning;
				if (action == null) Console.WriteLine("connect: " + parts[0] + " is not a connector tool");
				else if (!action.Connect(ShapeOf(Find(parts[1])), ShapeOf(Find(parts[2])), out warning)) Console.WriteLine("connect: " + parts[0] + " cannot connect " + parts[1] + " to " + parts[2] + " " + warning);
				else Console.WriteLine("Connected " + parts[1] + " to " + parts[2] + " with " + parts[0]);
				break;
			}
			case "set":
			{
				int dot = argument.IndexOf('.'), eq = argument.IndexOf('=');
				ModelElement element = Find(argument.Substring(0, dot));
				string name = argument.Substring(dot + 1, eq - dot - 1);
				if (name == "AbsoluteBounds") element = ShapeOf(element); // a shape is moved or resized through its element's name
				DomainPropertyInfo property = element.GetDomainClass().AllDomainProperties.FirstOrDefault(p => p.Name == name);
				if (property == null) throw new ArgumentException(NameOf(element) + " has no property " + name);
				property.SetValue(element, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(argument.Substring(eq + 1)));
				Console.WriteLine("Set " + argument);
				break;
			}
			case "delete":
				Find(argument).Delete();
				Console.WriteLine("Deleted " + argument);
				break;
			case "validate":
				Validate(ValidationCategories.Menu);
				break;
			case "save":
			{
				string file = argument == null ? modelFile : Path.GetFullPath(argument);
				Validate(ValidationCategories.Save);
				SerializationResult result = new SerializationResult();
				language.Save(result, diagram, file, file + ".diagram");
				Print(result);
				Console.WriteLine((result.Failed ? "Not saved " : "Saved ") + file + " and " + file + ".diagram");
				break;
			}
			case "show":
				Show();
				break;
			case "transform":
			{
				// The template runs with the language's directive processor registered under its name, as Visual Studio's T4 host has it.
				Mono.TextTemplating.TemplateGenerator generator = new Mono.TextTemplating.TemplateGenerator();
				if (language.DirectiveProcessor != null) generator.AddDirectiveProcessor(language.DirectiveProcessor.Name, language.DirectiveProcessor.FullName, language.DirectiveProcessor.Assembly.Location);
				string template = Path.GetFullPath(argument), output = Path.ChangeExtension(template, ".txt");
				bool done = generator.ProcessTemplate(template, output);
				foreach (System.CodeDom.Compiler.CompilerError e in generator.Errors) Console.WriteLine(e);
				Console.WriteLine(done ? "Transformed " + template + " into " + output : "Transform of " + template + " failed");
				break;
			}
			default:
				Console.WriteLine(command + ": unknown command (add, connect, set, delete, validate, save, show, transform)");
				break;
		}
	}

	/// <summary>The diagram of a loaded model; none when the model did not load.</summary>
	static Diagram DiagramOf(ModelElement root)
	{
		return root == null ? null : PresentationViewsSubject.GetPresentation(root).OfType<Diagram>().SingleOrDefault();
	}

	static ModelingToolboxItem Tool(string name)
	{
		ModelingToolboxItem item = toolbox.FirstOrDefault(i => string.Equals(i.DisplayName.Replace(" ", ""), name, StringComparison.OrdinalIgnoreCase));
		if (item == null) throw new ArgumentException("unknown tool " + name + " (tools: " + string.Join(", ", toolbox.Select(i => i.DisplayName.Replace(" ", ""))) + ")");
		return item;
	}

	static string NameOf(ModelElement element)
	{
		DomainClassInfo info = element.GetDomainClass();
		DomainPropertyInfo name = info.NameDomainProperty ?? info.AllDomainProperties.FirstOrDefault(p => p.Name == "Name");
		string value = name == null ? null : Convert.ToString(name.GetValue(element));
		return string.IsNullOrEmpty(value) ? info.Name : value; // an element without a name (or with an empty one) is named by its class
	}

	static ModelElement Find(string name)
	{
		ModelElement element = store.ElementDirectory.AllElements.FirstOrDefault(e => !(e is PresentationElement) && NameOf(e) == name);
		if (element == null) throw new ArgumentException("no element named " + name);
		return element;
	}

	static ShapeElement ShapeOf(ModelElement element)
	{
		ShapeElement shape = PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>().FirstOrDefault();
		if (shape == null) throw new ArgumentException(NameOf(element) + " has no shape on the diagram");
		return shape;
	}

	static void Validate(ValidationCategories categories)
	{
		ValidationController controller = new ValidationController();
		controller.Validate(store, categories);
		foreach (ValidationMessage m in controller.ValidationMessages) Console.WriteLine(m + (m.Elements.Count > 0 ? " [" + string.Join(", ", m.Elements.Select(NameOf)) + "]" : ""));
		Console.WriteLine(categories + " validation: " + controller.ValidationMessages.Count + " message(s)");
	}

	static void Print(SerializationResult result)
	{
		foreach (SerializationMessage m in result) Console.WriteLine(m);
	}

	static void Show()
	{
		foreach (ModelElement e in store.ElementDirectory.AllElements.Where(e => !(e is PresentationElement) && !(e is ElementLink && ((ElementLink)e).LinkedElements.Any(p => p is PresentationElement))))
		{
			DomainClassInfo info = e.GetDomainClass();
			ElementLink link = e as ElementLink;
			string ends = link == null ? "" : " (" + NameOf(link.LinkedElements[0]) + " -> " + NameOf(link.LinkedElements[1]) + ")";
			Console.WriteLine(info.Name + " " + NameOf(e) + ends + ": " + string.Join(", ", info.AllDomainProperties.Select(p => p.Name + "=" + p.GetValue(e))));
		}
		foreach (ShapeElement shape in diagram.NestedChildShapes.SelectMany(s => new[] { s }.Concat(s.NestedChildShapes.Where(c => s is SwimlaneShape || c is Port))))
		{
			NodeShape node = shape as NodeShape;
			BinaryLinkShape connector = shape as BinaryLinkShape;
			string where = node != null ? " at " + node.AbsoluteBounds : connector != null ? " from " + NameOf(connector.FromShape.ModelElement) + " to " + NameOf(connector.ToShape.ModelElement) : "";
			string texts = string.Join(", ", shape.Decorators.Where(d => d.IsVisible(shape)).Select(d => d.Field.Name + (d.Field is TextField ? "=" + ((TextField)d.Field).GetDisplayText(shape) : "")));
			Console.WriteLine((shape.ParentShape != diagram ? "  " : "") + "Shape " + shape.GetDomainClass().Name + " of " + NameOf(shape.ModelElement) + where + (texts.Length > 0 ? " [" + texts + "]" : ""));
			foreach (ElementListCompartment compartment in shape.NestedChildShapes.OfType<ElementListCompartment>())
				Console.WriteLine("  " + compartment.Title + ": " + string.Join(", ", compartment.Rows));
		}
	}
}
