using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Common;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// This is the processor class for directive processor TAClassDiagramsDirectiveProcessor.
	/// When a directive processor is specified your text template, an instance of this class
	/// will be created in Visual Studio's process, during which time we will consult with
	/// the requires parameters the directive processor needs and provide requested information.
	/// </summary>
	public class TAClassDiagramsDirectiveProcessorBase : RequiresProvidesDirectiveProcessor
	{
		/// <summary>
		/// Name of directive processor.
		/// </summary>
		public const string TAClassDiagramsDirectiveProcessorName = "TAClassDiagramsDirectiveProcessor";

		/// <summary>
		/// TAClassDiagramsModel file parameter. 
		/// </summary>
		private const string requiresFileParameter = "FileName";
		
		/// <summary>
		/// TAClassDiagramsModel error validation parameter.
		/// </summary>
		/// <remarks>The parameter will be used by ValidateStore method. See GeneratePostInitializationCode method.</remarks>
		private const string requiresValidationParameter = "Validation";

		/// <summary>
		/// ModelRoot parameter name.
		/// </summary>
		private const string providesModelParameter = "ModelRoot";
		
		/// <summary>
		/// Default name assigned to ModelRoot, when a name is not specified in a template.
		/// </summary>
		private const string defaultProvidesModelParameter = "ModelRoot";

		/// <summary>
		/// Name of directive processor.
		/// </summary>
		private const string supportedDirectiveName = "TAClassDiagrams";

		/// <summary>
		/// This flag is to allow us generate code for model root and model path one time per template only.
		/// </summary>
		private bool oneTimeCodeGenerated;

		/// <summary>
		/// The friendly name of this directive processor.
		/// </summary>
		protected override string FriendlyName
		{
		    get { return TAClassDiagramsDirectiveProcessorName; }
		}
		
		/// <summary>
		/// Determine whether we support the processing of a directive.
		/// </summary>
		/// <param name="directiveName">Directive name.</param>
		/// <returns>True if we support the processing; False otherwise.</returns>
		public override bool IsDirectiveSupported(string directiveName)
		{
		    // Directive names match case-insensitively, so "taclassdiagrams" is accepted as well.
		    // Every override below uses the same comparison and ignores other directives.
		    return StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 ? true : false;
		}

		/// <summary>
		/// One time initialization before a full template processing run.
		/// </summary>
		/// <param name="languageProvider">Language provider that can be used to generate language dependent syntax.</param>
		/// <param name="templateContents">Template contents.</param>
		/// <param name="errors">Any errors to report back to the user.</param>
		public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
		{
			// Check, if the current version is a Pro version
			// We can not allow T4 Template Processing for non licensed users.
			if (!VisualStudioChecks.IsProVersion())
			{
				throw new System.NotSupportedException("T4 Template Processing requires Contoso modelling tools PRO EDITION on your PC.");
			}
			
			// We have to make sure, we generate code one time per template.
			this.oneTimeCodeGenerated = false; 
			base.StartProcessingRun(languageProvider, templateContents, errors);
		}

		/// <summary>
		/// Setup required arguments.
		/// </summary>
		/// <param name="directiveName">Directive processor name. Only one name is allowed by a directive processor.</param>
		/// <param name="requiresDictionary">Dictionary contains required arguments.</param>
		protected override void InitializeRequiresDictionary(string directiveName, 
			IDictionary<string, string> requiresDictionary)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
			    // In a RequiresProvidesDirectiveProcessor, a null value marks an argument the
			    // template must supply. FileName is therefore mandatory.
			    requiresDictionary[requiresFileParameter] = null;
			    // An empty default makes Validation optional. When it is left empty, no
			    // ValidateStore call is generated.
			    requiresDictionary[requiresValidationParameter] = String.Empty;
			}
		}

		/// <summary>
		/// Setup provided arguments.
		/// </summary>
		/// <param name="directiveName">Directive processor name. Only one name is allowed by a directive processor.</param>
		/// <param name="providesDictionary">Dictionary contains provided parameters.</param>
		protected override void InitializeProvidesDictionary(string directiveName,
			IDictionary<string, string> providesDictionary)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
			    // When the template does not rename ModelRoot, the generated property is called
			    // ModelRoot and its backing field is modelrootValue.
			    providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
			}
		}

		/// <summary>
		/// Generate code for transformation. It will be called only once even if a directive processor was set to multiple
		/// overrides in the text template. All code outputted will be appended to the insertion point.
		/// The insertion point is beginning of the class and output code will be the partial TextTransformation class definition.
		/// </summary>
		/// <param name="directiveName">Directive processor name. Only one name is allowed by a directive processor.</param>
		/// <param name="codeBuffer">String to receive code.</param>
		/// <param name="languageProvider">A CodeDomProvider object for language dependent code property expressions.</param>
		/// <param name="requiresArguments">Required arguments.</param>
		/// <param name="providesArguments">Provided arguments.</param>
		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, 
			CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 &&
				languageProvider != null)
			{
				// Declare a field and a property for model root.
				CodeMemberField modelRootField = new CodeMemberField();
				// The field name is the provided name lower-cased with "Value" appended, so
				// "ModelRoot" becomes "modelrootValue". GeneratePostInitializationCode builds the
				// same name when it assigns the loaded model, so the two expressions must stay
				// identical or the generated template class will not compile.
				modelRootField.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
				modelRootField.Type = new CodeTypeReference(typeof(ModelRoot));
				modelRootField.Attributes = MemberAttributes.Private;

				CodeMemberProperty modelRootProperty = new CodeMemberProperty();
				// The property is private and uses the name exactly as given, so the template body
				// reaches the model through that name.
				modelRootProperty.Name = providesArguments[providesModelParameter];
				modelRootProperty.Type = new CodeTypeReference(typeof(ModelRoot));
				modelRootProperty.Attributes = MemberAttributes.Private;
				modelRootProperty.HasSet = false;
				modelRootProperty.HasGet = true;
				modelRootProperty.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(
					new CodeThisReferenceExpression(), modelRootField.Name)));
				
				// Declare a property for the model path.
				CodeMemberProperty modelPathProperty = new CodeMemberProperty();
				modelPathProperty.Name = "TAClassDiagramsModelFullPath";
				modelPathProperty.Type = new CodeTypeReference(typeof(string));
				modelPathProperty.Attributes = MemberAttributes.Public;
				modelPathProperty.HasSet = false;
				modelPathProperty.HasGet = true;
				modelPathProperty.GetStatements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression(
					"\"" + Host.ResolvePath(requiresArguments[requiresFileParameter]).Replace(@"\", @"\\") + "\"")));

				
				// If the transform code was not yet generated.
				CodeMemberMethod modelPathHelper = null;
				// The flag only gates the path helper method, so that method is written once per
				// run. The field and the two properties are emitted on every call.
				if (!this.oneTimeCodeGenerated)
				{
					//Declare a method to convert model path to template path.
					//We may want to re-use standard properties in T4 templates on
					//backward generation.
					if (File.Exists(Host.TemplateFile))
					{
						modelPathHelper = new CodeMemberMethod();
						modelPathHelper.Name = "ConvertModelRootRelativePathToTemplateRelativePath";
						modelPathHelper.ReturnType = new CodeTypeReference(typeof(string));
						modelPathHelper.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
						modelPathHelper.Attributes = MemberAttributes.Public;

						// Declare local variables.
						CodeVariableDeclarationStatement localVariable;
						// CodePrimitiveExpression escapes the string itself, so the path is passed
						// here without manual doubling of backslashes.
						localVariable = new CodeVariableDeclarationStatement(typeof(string), "modelPath",
							new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
						modelPathHelper.Statements.Add(localVariable);
						localVariable = new CodeVariableDeclarationStatement(typeof(string), "templatePath",
							new CodePrimitiveExpression(Host.TemplateFile));
						modelPathHelper.Statements.Add(localVariable);

						// Call helper method from ModelingTextTransformation
						CodeMethodReferenceExpression callHelper = new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"),
						    "ConvertModelRelativePathToTemplateRelativePath");
						
						// The generated method returns
						// ModelingTextTransformation.ConvertModelRelativePathToTemplateRelativePath(modelPath,
						// templatePath, path). Both paths are fixed at generation time.
						CodeMethodReturnStatement methodReturn = new CodeMethodReturnStatement(new CodeMethodInvokeExpression(callHelper,
						    new CodeVariableReferenceExpression("modelPath"),
						    new CodeVariableReferenceExpression("templatePath"),
						    new CodeVariableReferenceExpression("path")));
						modelPathHelper.Statements.Add(methodReturn);
					}
				}
				
				// Generate code
				CodeGeneratorOptions codegenOptions = new CodeGeneratorOptions();
				codegenOptions.BlankLinesBetweenMembers = true;
				codegenOptions.IndentString = "    ";
				// VerbatimOrder keeps the members in the order they are generated, so the field
				// precedes the properties that read it.
				codegenOptions.VerbatimOrder = true;
				codegenOptions.BracingStyle = "C";
				using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				{
				    languageProvider.GenerateCodeFromMember(modelRootField, writer, codegenOptions);
				    languageProvider.GenerateCodeFromMember(modelRootProperty, writer, codegenOptions);
				    languageProvider.GenerateCodeFromMember(modelPathProperty, writer, codegenOptions);

				    // Write method helper only if it was initialized above.
				    if (modelPathHelper != null)
				    {
				        languageProvider.GenerateCodeFromMember(modelPathHelper, writer, codegenOptions);
				    }
				}

				// This code was initialized, do not allow for the second time generation.
				this.oneTimeCodeGenerated = true;
			}
		}

		/// <summary>
		/// Generate pre-initialization code. Appended to the beginning of the GenerateTransform() method.
		/// Provides any pre-initialization logic contained in the directive needed before it can be processed.
		/// </summary>
		/// <param name="directiveName">Directive processor name. Only one name is allowed by a directive processor.</param>
		/// <param name="codeBuffer">String to receive code.</param>
		/// <param name="languageProvider">A CodeDomProvider object for language dependent code property expressions.</param>
		/// <param name="requiresArguments">Required arguments.</param>
		/// <param name="providesArguments">Provided arguments.</param>
		protected override void GeneratePreInitializationCode(string directiveName, 
			StringBuilder codeBuffer, CodeDomProvider languageProvider, 
			IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 &&
				languageProvider != null)
			{
				// These are the domain models registered with the Store before loading. The
				// diagram core model comes first and the class-diagram model second, and both must
				// be present for a model with diagram data to deserialize.
				string[] domainModels = new string[]
				{
					"Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel",
					"dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel"
				};

				// Generate the code.
				CodeGeneratorOptions codegenOptions = new CodeGeneratorOptions();
				codegenOptions.BlankLinesBetweenMembers = true;
				codegenOptions.IndentString = "    ";
				codegenOptions.VerbatimOrder = true;
				codegenOptions.BracingStyle = "C";
				using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
				{
					foreach (string domain in domainModels)
					{
						// Add a dependent domain model. AddDomainModel(typeof(domain))
						CodeExpressionStatement addDomainModelStatement = new CodeExpressionStatement(
							new CodeMethodInvokeExpression(
							new CodeMethodReferenceExpression(new CodeThisReferenceExpression(),
							"AddDomainModel"),
							new CodeTypeOfExpression(domain)));
						languageProvider.GenerateCodeFromStatement(addDomainModelStatement, writer, codegenOptions);
					}
				}
			}
		}

		/// <summary>
		/// Whether need to load diagram data when deserializing a model.
		/// </summary>
		protected virtual bool LoadDiagramData { get { return true; } }

		/// <summary>
		/// Generate post-initialization code. This code is appended to the end of the GenerateTransform() method.
		/// Provides any post-initialization logic contained in the directive needed before it can be processed.
		/// </summary>
		/// <param name="directiveName">Directive processor name. Only one name is allowed by a directive processor.</param>
		/// <param name="codeBuffer">String to receive code.</param>
		/// <param name="languageProvider">A CodeDomProvider object for language dependent code property expressions.</param>
		/// <param name="requiresArguments">Required arguments.</param>
		/// <param name="providesArguments">Provided arguments.</param>
		protected override void GeneratePostInitializationCode(string directiveName, 
			StringBuilder codeBuffer, CodeDomProvider languageProvider, 
			IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				// Update the encoding with the encoding that was used when the model was saved.
				string modelFile = requiresArguments[requiresFileParameter];
				// The output encoding follows the encoding of the saved model file. The check is
				// skipped when the resolved path is empty or the file does not exist. This happens
				// even when no language provider is available.
				if(!string.IsNullOrEmpty(modelFile) && File.Exists(modelFile))
				{
					Host.SetOutputEncoding(EncodingHelper.GetEncoding(modelFile), false);
				}

				// Without a language provider no loading code is written, so the ModelRoot field
				// stays unassigned in the generated class.
				if (languageProvider != null)
				{
					// Model root.
					string transVariable = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";
					CodeVariableDeclarationStatement transactionVar = new CodeVariableDeclarationStatement(
						new CodeTypeReference(typeof(Transaction)), transVariable, new CodePrimitiveExpression(null));
					CodeBinaryOperatorExpression ifNotNull = new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression(transVariable),
						CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null));
					CodeStatement disposeTrans = new CodeConditionStatement(ifNotNull, new CodeExpressionStatement(
						new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(transVariable), "Dispose")));

					List<CodeStatement> tryBlock = new List<CodeStatement>();
					CodeVariableDeclarationStatement serializationResult = new CodeVariableDeclarationStatement(
					    new CodeTypeReference(typeof(SerializationResult)), "serializationResult",
					    new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult))));
					// When diagram data is loaded, the diagram rules are enabled before loading.
					CodeMethodInvokeExpression enableRules = null;
					CodeVariableDeclarationStatement diagramFileName = null;
					CodeAssignStatement assignDiagramFileName = null;
					CodeMethodInvokeExpression op;
					// Overriding LoadDiagramData to return false loads only the model. In that
					// case no rules are enabled and no diagram file name is declared.
					if (LoadDiagramData)
					{
						enableRules = new CodeMethodInvokeExpression(
							new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("ClassDiagramsDomainModel"), "EnableDiagramRules"),
							new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"));
						diagramFileName = new CodeVariableDeclarationStatement(
							new CodeTypeReference("System.String"), "TAClassDiagramsdiagramFileName");
						// The diagram file sits next to the model with ".diagram" appended to its
						// full path. For example, "C:\\m\\Model.tc" gives
						// "C:\\m\\Model.tc.diagram".
						assignDiagramFileName = new CodeAssignStatement(
							new CodeVariableReferenceExpression("TAClassDiagramsdiagramFileName"),
							new CodeBinaryOperatorExpression(
							new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
							CodeBinaryOperatorType.Add,
							new CodePrimitiveExpression(".diagram")));

						op = new CodeMethodInvokeExpression(
						    new CodeMethodReferenceExpression(
						    new CodeFieldReferenceExpression(
						    new CodeTypeReferenceExpression(
						    typeof(ClassDiagramsSerializationHelper)), "Instance"),
						    "LoadModelAndDiagram"),
						    new CodeVariableReferenceExpression("serializationResult"),
						    new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
						    new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
						    new CodeVariableReferenceExpression("TAClassDiagramsdiagramFileName"),
						    new CodePrimitiveExpression(null),
						    new CodePrimitiveExpression(null));
					}
					else
					{
						op = new CodeMethodInvokeExpression(
						    new CodeMethodReferenceExpression(
						    new CodeFieldReferenceExpression(
						    new CodeTypeReferenceExpression(
						    typeof(ClassDiagramsSerializationHelper)), "Instance"),
						    "LoadModel"),
						    new CodeVariableReferenceExpression("serializationResult"),
						    new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
						    new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
						    new CodePrimitiveExpression(null),
						    new CodePrimitiveExpression(null));
					}
					// This assigns to the field declared in GenerateTransformCode, and the name
					// must be built exactly as it is there. The Store loads inside the
					// transaction, so the field is already set before the Failed check runs.
					CodeAssignStatement assignModel = new CodeAssignStatement(new CodeFieldReferenceExpression(
							new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"),
						op);

					tryBlock.Add(serializationResult);
					// The transaction is opened after the variable has been declared as null
					// outside the try. That way the finally block can tell when BeginTransaction
					// itself threw, and it skips Dispose in that case.
					tryBlock.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(transVariable),
						new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(
						new CodePropertyReferenceExpression(new CodeThisReferenceExpression(),
						"Store"), "TransactionManager"), "BeginTransaction", new CodePrimitiveExpression("Load"), new CodePrimitiveExpression(true))));
					tryBlock.Add(assignModel);
					// A failed load throws a SerializationException before Commit. The finally
					// block then disposes the uncommitted transaction. There are no catch clauses,
					// so the exception reaches the template host unchanged.
					CodeConditionStatement ifFailed = new CodeConditionStatement(new CodePropertyReferenceExpression(
						new CodeVariableReferenceExpression("serializationResult"), "Failed"),
						new CodeThrowExceptionStatement(new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationException)),
						new CodeVariableReferenceExpression("serializationResult"))));
					tryBlock.Add(ifFailed);
					tryBlock.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(
						new CodeVariableReferenceExpression(transVariable), "Commit")));
					CodeStatement[] tryCatchTransaction = tryBlock.ToArray();

					// Zero catch clauses make this a plain try/finally. The only job of the
					// finally block is disposing the transaction, and nothing is swallowed.
					CodeCatchClause[] emptyCatchClause = new CodeCatchClause[0];
					CodeTryCatchFinallyStatement noTryCatch = new CodeTryCatchFinallyStatement(
					    tryCatchTransaction, emptyCatchClause, new CodeStatement[] { disposeTrans });

					// Validate with the ones with required error messages.
					string validationString = requiresArguments[requiresValidationParameter];
					CodeMethodInvokeExpression validateStore = null;
					// Validation runs only when the template passes a non-empty category string.
					// The results go to the transformation's Errors collection after the load has
					// committed.
					if (!string.IsNullOrEmpty(validationString))
					{
						validateStore = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateStore",
							new CodePrimitiveExpression(validationString), new CodePropertyReferenceExpression(
							new CodeThisReferenceExpression(), "Errors"));
					}
					
					// Generate the code.
					CodeGeneratorOptions codegenOptions = new CodeGeneratorOptions();
					codegenOptions.BlankLinesBetweenMembers = true;
					codegenOptions.IndentString = "    ";
					codegenOptions.VerbatimOrder = true;
					codegenOptions.BracingStyle = "C";
					using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture))
					{
						// Enable rules needed for diagram data loading.
						if (enableRules != null)
						{
							// The rules have to be written ahead of the transaction and the load.
							// Diagram data is read inside that transaction, and the rules must
							// already be active when it is.
							languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(enableRules), writer, codegenOptions);
						}
						if (assignDiagramFileName != null)
						{
							languageProvider.GenerateCodeFromStatement(diagramFileName, writer, codegenOptions);
							languageProvider.GenerateCodeFromStatement(assignDiagramFileName, writer, codegenOptions);
						}
						languageProvider.GenerateCodeFromStatement(transactionVar, writer, codegenOptions);
						languageProvider.GenerateCodeFromStatement(noTryCatch, writer, codegenOptions);
						if (validateStore != null)
						{
							languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validateStore), writer, codegenOptions);
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates passed arguments during directive processor initialization phase.
		/// This opportunity allows user to adjust or perform post processing on resolved
		/// arguments before they are used.
		/// </summary>
		/// <param name="directiveName">Directive name.</param>
		/// <param name="requiresArguments">Required arguments.</param>
		/// <param name="providesArguments">Provided arguments.</param>
		protected override void PostProcessArguments(string directiveName,
			IDictionary<string, string> requiresArguments,
			IDictionary<string, string> providesArguments)
		{
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
			{
				// Resolve file model location to the full path.
				requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter]);
			}
		}

		/// <summary>
		/// Provides list of assemblies (like "System" or "System.Xml" etc.) which must be referenced
		/// in order for code to compile.
		/// </summary>
		/// <returns>Array of assembly names.</returns>
		public override string[] GetReferencesForProcessingRun()
		{
			List<string> references = new List<string>(base.GetReferencesForProcessingRun());
			// The template compiles against this assembly and the Modeling assemblies because the
			// generated code names ModelRoot, Store, Transaction and the serialization helper
			// directly.
			references.Add(this.GetType().Assembly.Location);
			references.Add(typeof(Diagram).Assembly.Location);
			references.Add(typeof(Store).Assembly.Location);
			return references.ToArray();
		}

		/// <summary>
		///  A list of namespaces from which types should be accessible in the body of a text template.
		/// </summary>
		/// <returns>Array of namespaces.</returns>
		public override string[] GetImportsForProcessingRun()
		{
			List<string> imports = new List<string>(base.GetImportsForProcessingRun());
			// These imports let template code use model types without qualifying them, matching
			// the references added above.
			imports.Add("Microsoft.VisualStudio.Modeling");
			imports.Add("System.CodeDom.Compiler");
			imports.Add("dorbevo.Modelling.ClassDiagrams");
			return imports.ToArray();
		}
	}
	
	/// <summary>
	/// This is the derived processor class. This is empty for now.
	/// </summary>
	#region TAClassDiagramsDirectiveProcessor class
	public sealed class TAClassDiagramsDirectiveProcessor : TAClassDiagramsDirectiveProcessorBase
	{
	}
	#endregion
}
