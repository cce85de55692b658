/*
 * Injects code into a T4 template's transformation class so that the template can load a
 * state-graph model file and reach it through a property. Each override acts only when the
 * directive name matches the supported name, compared case-insensitively. PostProcessArguments
 * resolves the FileName argument to a full path before the generate methods run, so every path
 * literal they emit uses the resolved value. GenerateTransformCode declares the model field and
 * GeneratePostInitializationCode emits the code that assigns it, so both must derive the same
 * lowercase name with a "Value" suffix. The oneTimeCodeGenerated flag is reset at the start of
 * each run and set after the first transform code is emitted, so the path helper method is emitted
 * at most once per run.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating;

using System.Reflection ;

using System.Windows.Forms;

using dorbevo.Common ;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// This class provides the base implementation of a TAStateDiagramsDirectiveProcessor.
	/// This allows for extensibility of the TAStateDiagramsDirectiveProcessor directive while 
	/// still honoring the initial handling of requires and provides parameters.
	/// </summary>
	public class TAStateDiagramsDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
	{
		/// <summary>
		/// Reported as this processor's friendly name.
		/// </summary>
		public const string TAStateDiagramsDirectiveProcessorName = "TAStateDiagramsDirectiveProcessor";
		/// <summary>
		/// Key of the model file argument; it is seeded with null in InitializeRequiresDictionary,
		/// which the base class treats as a value the directive must supply.
		/// </summary>
		private const string requiresFileParameter = "FileName";
		/// <summary>
		/// Key of the optional validation category; its default of empty means no ValidateStore
		/// call is emitted.
		/// </summary>
		private const string requiresValidationParameter = "Validation";
		/// <summary>
		/// Key of the provides argument whose value names the generated members; with the default
		/// "StateGraph" they become StateGraph, stategraphValue and stategraphTransaction.
		/// </summary>
		private const string providesModelParameter = "StateGraph";
		private const string defaultProvidesModelParameter = "StateGraph";
		private const string supportedDirectiveName = "TAStateDiagrams";
		
		/// <summary>
		/// Guards the one-per-run helper method; it is cleared in StartProcessingRun and set at the
		/// end of GenerateTransformCode.
		/// </summary>
		private bool oneTimeCodeGenerated = false;
		
		/// <summary>
		/// Return the friendly name of the directive processor.
		/// </summary>
		/// <value>The friendly name of the directive processor.</value>
		protected override string FriendlyName
		{
			get
			{
				return TAStateDiagramsDirectiveProcessorName;
			}
		}

		/// <summary>
		/// Determine if a given directive is supported by this directive processor.
		/// </summary>
		/// <param name="directiveName">The directive to query for supportability.</param>
		/// <returns>True if the directive is a supported directive, otherwise false.</returns>
		public override bool IsDirectiveSupported(string directiveName)
		{
			// The invariant, case-insensitive compare means "tastatediagrams" is also accepted.
			bool result = StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
			return result;
		}

		/// <summary>
		/// Throws NotSupportedException before any run state is reset when
		/// VisualStudioChecks.IsProVersion returns false; otherwise it clears the per-run flag and
		/// then defers to the base class.
		/// </summary>
		public override void StartProcessingRun(CodeDomProvider languageProvider, String templateContents, CompilerErrorCollection errors)
		{
			// Only Pro and above editions should support T4 processing
			if (VisualStudioChecks.IsProVersion() == false)
			{
				throw new NotSupportedException(
					"T4 Template Processing requires dorbevo modelling tools PRO EDITION on your PC." ) ;
			}
			// Reset our flag so that some code is only generated once per run
			this.oneTimeCodeGenerated = false;
			// Continue with the normal run processing
			base.StartProcessingRun(languageProvider, templateContents, errors);
		}
		
		/// <summary>
		/// Only the matching directive receives these defaults, so other directives' argument sets
		/// stay untouched.
		/// </summary>
		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				requiresDictionary[requiresFileParameter] = null;
				requiresDictionary[requiresValidationParameter] = "";
			}
		}

		/// <summary>
		/// A template can override the default, e.g. provides="StateGraph=DefaultStateGraph" yields
		/// a property DefaultStateGraph backed by the field defaultstategraphValue.
		/// </summary>
		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
			}
		}

		/// <summary>
		/// Emits the private model field, a read-only private property that returns it, a public
		/// TAStateDiagramsModelFullPath property and, on the first call of a run, a path-conversion
		/// helper, all as class members of the transformation.
		/// </summary>
		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null)
			{
				// If we have a provides, we need to expose a property so that the model can be consumed by other
				// directive processors or by code in the body of the template
				CodeMemberField field = new CodeMemberField();
				// Lowercasing with the invariant culture keeps the field name distinct from the
				// property name; the same expression must stay in sync with the one in
				// GeneratePostInitializationCode.
				field.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
				field.Type = new CodeTypeReference(typeof(StateGraph));
				field.Attributes = MemberAttributes.Private;
				CodeMemberProperty property = new CodeMemberProperty();
				property.Name = providesArguments[providesModelParameter];
				property.Type = new CodeTypeReference(typeof(StateGraph));
				property.Attributes = MemberAttributes.Private;
				property.HasSet = false;
				property.HasGet = true;
				property.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), field.Name)));
				CodeMemberProperty pathProperty = new CodeMemberProperty();
				pathProperty.Name = "TAStateDiagramsModelFullPath";
				pathProperty.Type = new CodeTypeReference(typeof(string));
				pathProperty.Attributes = MemberAttributes.Public;
				pathProperty.HasSet = false;
				pathProperty.HasGet = true;
				// Backslashes are doubled so that the path survives as a literal in the generated
				// code, e.g. C:\m\a.StateGraph is emitted as "C:\\m\\a.StateGraph".
				pathProperty.GetStatements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression("\"" + Host.ResolvePath(requiresArguments[requiresFileParameter]).Replace("\\", "\\\\") + "\"")));

				CodeMemberMethod modelPathToTemplatePath = null;
				// The helper is skipped when an earlier directive in this run already emitted it,
				// or when the host's template file does not exist on disk.
				if (!this.oneTimeCodeGenerated && File.Exists(Host.TemplateFile))
				{
					modelPathToTemplatePath = new CodeMemberMethod();
					modelPathToTemplatePath.Name = "ConvertStateGraphRelativePathToTemplateRelativePath";
					modelPathToTemplatePath.ReturnType = new CodeTypeReference(typeof(string));
					modelPathToTemplatePath.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
					modelPathToTemplatePath.Attributes = MemberAttributes.Public;
					// The model path and template path are embedded as constants when the template
					// is processed, not looked up when the transformation runs.
					CodeVariableDeclarationStatement pathVariable = new CodeVariableDeclarationStatement(typeof(string), "modelPath", new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
					modelPathToTemplatePath.Statements.Add(pathVariable);
					pathVariable = new CodeVariableDeclarationStatement(typeof(string), "templatePath", new CodePrimitiveExpression(Host.TemplateFile));
					modelPathToTemplatePath.Statements.Add(pathVariable);
					// The target type is named by a string, so it is resolved only when the
					// generated transformation is compiled.
					CodeMethodReferenceExpression convertPath = new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"), "ConvertModelRelativePathToTemplateRelativePath");
					CodeMethodReturnStatement returnConvertedPath = new CodeMethodReturnStatement(new CodeMethodInvokeExpression(convertPath, new CodeVariableReferenceExpression("modelPath"), new CodeVariableReferenceExpression("templatePath"), new CodeVariableReferenceExpression("path")));
					modelPathToTemplatePath.Statements.Add(returnConvertedPath);
				}

				// Generate a field, propery and method for the StateDiagram Model, as well as additional code
				CodeGeneratorOptions options = new CodeGeneratorOptions();
				options.BlankLinesBetweenMembers = true;
				options.IndentString = "    ";
				// VerbatimOrder keeps the members in the order they are passed to the provider.
				options.VerbatimOrder = true;
				options.BracingStyle = "C";
				// Wrapping codeBuffer makes the writer append directly to the caller's buffer.
				using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				{
					languageProvider.GenerateCodeFromMember(field, writer, options);
					languageProvider.GenerateCodeFromMember(property, writer, options);
					languageProvider.GenerateCodeFromMember(pathProperty, writer, options);
					if (modelPathToTemplatePath != null)
					{
						languageProvider.GenerateCodeFromMember(modelPathToTemplatePath, writer, options);
					}
				}
				// Set even when the helper was skipped because the template file was missing, so
				// later directives in the same run will not emit it either.
				this.oneTimeCodeGenerated = true;
			}
		}

		/// <summary>
		/// Emits one AddDomainModel call per listed domain model, core design surface first, so the
		/// store knows these types before the model is loaded in post-initialization.
		/// </summary>
		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null)
			{
				// Load any domain models
				string[] domainModels = new string[] { "Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel", "dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel" };
				CodeGeneratorOptions options = new CodeGeneratorOptions();
				options.BlankLinesBetweenMembers = true;
				options.IndentString = "    ";
				options.VerbatimOrder = true;
				options.BracingStyle = "C";
				using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				{
					foreach (string modelName in domainModels)
					{
						// The type is referenced by its full name string, giving typeof(...) in
						// the generated code.
						CodeExpressionStatement statement = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "AddDomainModel"), new CodeTypeOfExpression(modelName)));
						languageProvider.GenerateCodeFromStatement(statement, writer, options);
					}
				}
			}
		}
		
		/// <summary>
		/// A derived processor can return false to load only the model file without its diagram.
		/// </summary>
		protected virtual bool LoadDiagramData { get { return true; } }
	
		/// <summary>
		/// Emits the load sequence: optional diagram rules and diagram path, a transaction
		/// variable, a try/finally that loads and commits, and an optional validation call.
		/// </summary>
		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				// Handle any encoding that we need to do with the model file
				string modelFile = requiresArguments[requiresFileParameter];
				// The output encoding follows the model file's encoding only when the file exists;
				// false marks it as not coming from an output directive.
				if (!string.IsNullOrEmpty(modelFile) && File.Exists(modelFile))
				{
					Host.SetOutputEncoding(EncodingHelper.GetEncoding(modelFile), false);
				}
				
				// Now, generate our snippets
				if (languageProvider != null)
				{							
					// We need to load the model and its respective diagram																									
					
					// CodeDom for: using(Transaction stateGraphTransaction = null)
					string stateGraphTransaction = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";
					// Initialised to null so the generated finally block can tell whether
					// BeginTransaction ever returned.
					CodeVariableDeclarationStatement stateGraphTransactionVar = new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(Transaction)), stateGraphTransaction, new CodePrimitiveExpression(null));

					CodeBinaryOperatorExpression stateGraphTransactionVarCheck = new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression(stateGraphTransaction), System.CodeDom.CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null));

					// CodeDom for try
					CodeStatement tryStatement = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(stateGraphTransaction), "Dispose"));
					// The finally disposes the transaction only when it is not null; when Commit
					// was not reached, disposing rolls it back.
					CodeConditionStatement finallyStatement = new CodeConditionStatement(stateGraphTransactionVarCheck, new CodeStatement[] { tryStatement });
					List<CodeStatement> tryStatements = new List<CodeStatement>();
					
					// Load the model and the diagram data
					CodeVariableDeclarationStatement serializationVar = new CodeVariableDeclarationStatement(new CodeTypeReference(typeof(SerializationResult)), "serializationResult", new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult))));
					CodeMethodInvokeExpression enableDiagramRules = null;
					CodeVariableDeclarationStatement diagramFileName = null;
					CodeAssignStatement assignDiagramFileName = null;
					CodeMethodInvokeExpression modelLoad;
					if (LoadDiagramData)
					{
						enableDiagramRules = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("StateDiagramsDomainModel"), "EnableDiagramRules"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"));
											
						diagramFileName = new CodeVariableDeclarationStatement(new CodeTypeReference("System.String"), "TAStateDiagramsdiagramFileName");
						// The diagram file is the model path plus ".diagram", e.g.
						// C:\m\a.StateGraph gives C:\m\a.StateGraph.diagram, concatenated in the
						// generated code.
						assignDiagramFileName = new CodeAssignStatement(new CodeVariableReferenceExpression("TAStateDiagramsdiagramFileName"), new CodeBinaryOperatorExpression(new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), CodeBinaryOperatorType.Add, new CodePrimitiveExpression(".diagram")));
	
						modelLoad = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(StateDiagramsSerializationHelper)), "Instance"), "LoadModelAndDiagram"), new CodeVariableReferenceExpression("serializationResult"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), new CodeVariableReferenceExpression("TAStateDiagramsdiagramFileName"), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
					}
					else
					{
						// Just load the model
						modelLoad = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(StateDiagramsSerializationHelper)), "Instance"), "LoadModel"), new CodeVariableReferenceExpression("serializationResult"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), new CodePrimitiveExpression(requiresArguments[requiresFileParameter]), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null));
					}
					// Assigns the field that GenerateTransformCode declared, using the same
					// lowercase name plus "Value".
					CodeAssignStatement assignStateGraph = new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"), modelLoad);

					tryStatements.Add(serializationVar);
					// The second argument opens the "Load" transaction as a serializing
					// transaction.
					tryStatements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(stateGraphTransaction), new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load"), new CodePrimitiveExpression(true))));
					tryStatements.Add(assignStateGraph);
					// When serializationResult.Failed is true, a SerializationException carrying
					// the result is thrown, so Commit is skipped and the finally block disposes
					// the open transaction.
					CodeStatement[] failedAttachCheck = new CodeStatement[] { new CodeThrowExceptionStatement(new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationException)), new CodeVariableReferenceExpression("serializationResult"))) };
					CodeConditionStatement failedSerializationResultCheck = new CodeConditionStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("serializationResult"), "Failed"), failedAttachCheck);
					tryStatements.Add(failedSerializationResultCheck);
					tryStatements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(stateGraphTransaction), "Commit")));
					// With no catch clauses, load failures propagate out of the generated code to
					// the template engine.
					CodeTryCatchFinallyStatement loadTryFinally = new CodeTryCatchFinallyStatement(tryStatements.ToArray(), new CodeCatchClause[] {}, new CodeStatement[] { finallyStatement });
					
					// Validation
					string validationCategory = requiresArguments[requiresValidationParameter];
					CodeMethodInvokeExpression validation = null;
					// Validation runs only when a non-empty category was given, and it reports
					// into the transformation's Errors collection.
					if (!string.IsNullOrEmpty(validationCategory))
					{
						validation = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateStore", new CodePrimitiveExpression(validationCategory), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Errors"));
					}

					// Generate code
					CodeGeneratorOptions options = new CodeGeneratorOptions();
					options.BlankLinesBetweenMembers = true;
					options.IndentString = "    ";
					options.VerbatimOrder = true;
					options.BracingStyle = "C";
					using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
					{
						// The write order matters: diagram rules and the diagram path variable
						// must precede the load, and validation must follow the committed load.
						if (enableDiagramRules != null)
						{
							languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(enableDiagramRules), writer, options);
						}
						if (diagramFileName != null)
						{
							languageProvider.GenerateCodeFromStatement(diagramFileName, writer, options);
							languageProvider.GenerateCodeFromStatement(assignDiagramFileName, writer, options);
						}
						languageProvider.GenerateCodeFromStatement(stateGraphTransactionVar, writer, options);
						languageProvider.GenerateCodeFromStatement(loadTryFinally, writer, options);
						if (validation != null)
						{
							languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validation), writer, options);
						}
					}				
				}
			}
		}

		/// <summary>
		/// Resolving here replaces FileName with the host-resolved path, so the later generate
		/// methods and the encoding lookup all see the resolved value.
		/// </summary>
		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				// Resolve any paths in the parameters
				requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter]);
			}
		}
        
		#region GetImports and GetReferences
        /// <summary>
		/// This method is called just before a transformation is executed.  This list of assemblies and 
		/// namespaces to import are added to the transformation, which allows access to the specified 
		/// items at code generation time.
		/// </summary>
		/// <returns>The list of assemblies to import for the processing run.</returns>
		public override string[] GetImportsForProcessingRun()
		{
			// These namespaces let the generated and template code use Store,
			// CompilerErrorCollection and the state-diagram types without qualification.
			List<String> imports = new List<String>(base.GetImportsForProcessingRun());
			imports.Add("Microsoft.VisualStudio.Modeling");
            imports.Add("System.CodeDom.Compiler");
			imports.Add("dorbevo.Modelling.StateDiagrams");
			return imports.ToArray();
		}

		/// <summary>
		/// This method is called just before a transformation is executed.  This list of assembly
		/// references are added to the transformation, which allows access to the types at 
		/// code generation time.
		/// </summary>
		/// <returns>The list of assembly references for the processing run.</returns>
		public override string[] GetReferencesForProcessingRun()
		{
			List<String> references = new List<String>(base.GetReferencesForProcessingRun());
			// The processor's own assembly supplies StateGraph and the serialization helper that
			// the generated code references.
			references.Add(this.GetType().Assembly.Location);
			// Locations of the Diagrams and core Modeling assemblies are added so the generated
			// transformation compiles against Diagram, Store and Transaction.
			references.Add(typeof(Microsoft.VisualStudio.Modeling.Diagrams.Diagram).Assembly.Location);
            references.Add(typeof(Store).Assembly.Location);
			return references.ToArray();
		}
		#endregion
    }
}
