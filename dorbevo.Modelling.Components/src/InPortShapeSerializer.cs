#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serialization Helper Class for the Shape class. This class is responsible for serializing and deserializing 
	/// the associated DomainClass.
	/// </summary>
	public class InPortShapeSerializer : global::dorbevo.Modelling.Components.ComponentPortShapeSerializer
	{
		/// <summary>
		/// Maps XML tag names of concrete descendant classes to their domain class. It stays null
		/// until a tag other than "inPortShape" is met.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendant classes to their domain class. It stays null until
		/// a moniker tag other than "inPortShapeMoniker" is met.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="InPortShapeSerializer"/> class.
		/// </summary>
		public InPortShapeSerializer()
		{
		}
		#endregion
		#region Xml Serializer Name methods
		/// <summary>
		/// Gets the XML tag name for the DomainClassInfo class corresponding to InPortShape type.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "inPortShape"; }
		}
		/// <summary>
		/// Gets the XML tag name for the DomainClassInfo class Shape type moniker.
		/// </summary>
		/// <remarks>
		/// Monikers are used to to uniquely identify a particular model element, when serializing references.
		/// For e.g., if Company (name="A") has reference to Branch (name="Redmond", id="100")), then 
		/// the serialized Branch element will be have Id="100" attribute, and the serialized Company element will have 
		/// a nested branchMoniker element with Id="A/Redmond", where A is moniker of the company element. 
		/// </remarks>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "inPortShapeMoniker"; }
		}
		/// <summary>
		/// Gets the name of the attribute that holds the moniker value. 
		/// Shape monikers are written with the element Id in the "Id" attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion
		#region DomSerializer methods.
		/// <summary>
		/// Serialization of child elements are driven from here. First read the attributes(subordinate relationships are serialized as attributes)
		/// and then read the child element nodes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Instance of generated Shape class.</param>
		/// <param name="reader">Xml Reader opened to the element.</param>
		public override void Read(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			#region Validate method parameters
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			#endregion
			
			// Attributes are read before any child element. The loop below only runs if reading
			// them did not fail.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element such as <inPortShape .../> has no children and no end tag, so only
			// the final Skip must run. Reading children here would move into the following
			// sibling.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				// Stops on the first failure, on the parent's end tag, or at end of file. Text,
				// comments and whitespace end the loop.
				while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element))
				{ 
					// [child elements serialization]: delegated to base class
					base.ReadElements(serializationContext, element, reader);
					// [child elements serialization : End of child elements serialization]
					
					// fail if the class did not read all its attributes and/or children
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping the unexpected element moves the reader past it. Without this,
						// the loop would see the same element again and never advance.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}

			// skip the InPortShape element; move reader to the next element or end element so that the next class gets cued up
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion
		#region ClassFactory(CreateInstance) methods
		/// <summary>
		/// Top level factory method for the domain class corresponding to InPortShape Type. Used for creating an instance of that type.
		/// This step is well before the actual reading of all the model element attributes, and this only creates an instance 
		/// with an Id.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader opened to the element</param>
		/// <param name="partition">Partition.</param>
		/// <returns>ModelElement corresponding to the XmlReader we opened to.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Validate method parameters
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			#endregion
			
			global::Microsoft.VisualStudio.Modeling.ModelElement createdInstance = null;
			// Creates nothing once the context has failed, so one error does not cascade into
			// further partial elements.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Only an exact match with this class's tag creates an InPortShape. Any other tag
				// goes through the derived-class table.
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// we found a tag corresponding to the InPortShape domain class, 
					// so use this reader to construct an instance of InPortShape domain class and return it.
					createdInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// We did not find a tag corresponding to the InPortShape domain class, so we have two cases here.
					// 1) We ran into an unexpected child model element, not derived from InPortShape.
					// 2) We ran into child model element derived from InPortShape, so construct an 
					// instance of that derived type.
					if (this.derivedClasses == null)
					{
						// The table is built once per serializer instance, on the first tag that
						// is not "inPortShape", from the directory of that call's partition. Later
						// calls reuse it, so descendants registered after that point are not seen.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// An unknown tag leaves createdInstance null. The caller then treats the
					// element as not belonging to this serializer.
					if (this.derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						// We found the tagname we are looking for with this domain class serializer, 
						// so get an instance of it.
						global::dorbevo.Modelling.Components.InPortShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as global::dorbevo.Modelling.Components.InPortShapeSerializer;
						createdInstance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			// Null means no instance: the context had already failed, the reader was not on an
			// element, or the tag was not recognized.
			return createdInstance;
		}
		/// <summary>
		/// Creates the model element for this serializer. 
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader opened to the element</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Created model element, or null</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{

			// GetAttribute returns null when the attribute is absent. That case is handled as
			// missing, like an empty value.
			global::System.String attrIdStr = reader.GetAttribute("Id");
			global::System.Guid attrId;
			try
			{
				// A missing or empty Id does not stop loading. The shape gets a fresh Guid and an
				// error is reported. Monikers elsewhere in the file that point at the old Id
				// cannot resolve to this shape.
				if (string.IsNullOrEmpty(attrIdStr))
				{
					// we did not find the Id attribute, so assign a guid and report an error.
					attrId = global::System.Guid.NewGuid();
					global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, attrId);
				}
				else
				{
					// Throws FormatException for text that is not a Guid. The catch below then
					// reports it and returns null, so no shape is created for this element.
					attrId = new global::System.Guid(attrIdStr);
				}

				// Only the Id is assigned here. Properties and children are applied later by Read
				// on this same element.
				return new global::dorbevo.Modelling.Components.InPortShape(
					partition,
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, attrId)
				);
			}
			catch (global::System.ArgumentNullException)
			{
				// we expect all attribute values to non-null.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attrIdStr);
				return null;
			}
			catch (global::System.FormatException)
			{
				// we expect the attribute values to follow a standard format.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attrIdStr);
				return null;
			}
			catch (global::System.OverflowException)
			{
				// we expect the attribute values to follow a standard format.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attrIdStr);
				return null;
			}
		}
		
		/// <summary>
		/// Collects each concrete descendant of InPortShape that has a serializer with a non-empty
		/// tag name. Descendants without a serializer or tag are silently left out.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Tag names are compared culture-sensitively, matching the string.Compare in
			// TryCreateInstance. Add throws ArgumentException if two concrete descendants report
			// the same XmlTagName, so tag names must be unique within this hierarchy.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.Components.InPortShape.DomainClassId);
			// When there are no descendants, the table stays empty and every unknown tag yields
			// null.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = classInfo.AllDescendants;
			if (descendants != null)
			{
				// For each Id, check whether the class is concrete and whether a serializer exists.
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo subClassInfo in descendants)
				{
					global::System.Type subClassType = subClassInfo.ImplementationClass;
					// Abstract descendants are left out because TryCreateInstance would have to
					// construct an instance of the class found.
					if (!subClassType.IsAbstract)
					{
						// attempt to get the corresponding serializer for this class.
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer classSerializer =
							serializationContext.Directory.GetSerializer(subClassInfo.Id);
						if (classSerializer != null)
						{
							string classTagName = classSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(classTagName))
							{
								// This is a concrete class, and has a tagname so add it to the lookup table
								this.derivedClasses.Add(classTagName, subClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		#region Serializing Monikers
		/// <summary>
		/// Top level factory method for the domain class corresponding to InPortShape Type Moniker. Used for creating an instance of that type.
		/// This step is well before the actual reading of the child node. Creates an instance having just the Id attribute specified. e.g.:
		/// &lt;inPortShapeMoniker Id="..."/&gt;
		/// </summary>
		/// <param name="serializationContext"/>
		/// <param name="reader"/>
		/// <param name="sourceRolePlayer"/>
		/// <param name="relDomainClassId"/>
		/// <param name="partition"/>
		/// <returns></returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Validate method parameters
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			#endregion
			global::Microsoft.VisualStudio.Modeling.Moniker createdInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact match on "inPortShapeMoniker" creates the moniker here. Other tags are
				// looked up among descendants' moniker tags.
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// we found a tag corresponding to the InPortShape moniker, 
					// so use this reader to construct an instance of InPortShape moniker
					// and return it.
					createdInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// We did not find a tag corresponding to the InPortShape moniker, so we have two cases here.
					// 1) we ran into an unexpected child model element moniker, not derived from InPortShape.
					// 2) we ran into child model element moniker derived from InPortShape, so construct an 
					// instance of that derived type moniker.
					if (this.derivedClassMonikers == null)
					{
						// Built lazily once per serializer instance, like the class table. Later
						// calls reuse it even if they pass a different partition.
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						// We found the tagname we are looking for with this domain class serializer, 
						// so get an instance of it.
						global::dorbevo.Modelling.Components.InPortShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as global::dorbevo.Modelling.Components.InPortShapeSerializer;
						createdInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			// Null when the context had failed, the reader was not on an element, the tag was
			// unknown, or the Id attribute was missing or malformed.
			return createdInstance;
		}
		/// <summary>
		/// Creates a Moniker for the model element for this serializer. This Moniker is used later for serializing cross references.
		/// </summary>
		/// <param name="serializationContext"/>
		/// <param name="reader"/>
		/// <param name="sourceRolePlayer"/>
		/// <param name="relDomainClassId"/>
		/// <param name="partition"/>
		/// <returns></returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The attribute is unescaped before parsing. A missing attribute and an empty value
			// are both reported as a missing moniker.
			string attrValue = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(attrValue))
			{
				// we did not find the expected moniker attribute, so report an error and stop creating the moniker
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext,
					reader, this.MonikerAttributeName);
				// No moniker is created, so the reference is dropped from this load while the
				// error stays in the context's result.
				return null;
			}
			
			try
			{
				global::System.Guid guid = new global::System.Guid(attrValue);
				// Normalizes the parsed Guid to the hyphenated "D" form so the moniker key matches
				// the text that CalculateQualifiedName writes. An Id saved as "{...}" with braces,
				// or as 32 bare hex digits, still resolves to the same key as the 8-4-4-4-12 form.
				attrValue = guid.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new Microsoft.VisualStudio.Modeling.Moniker(
					new Microsoft.VisualStudio.Modeling.MonikerKey(attrValue, relDomainClassId, global::dorbevo.Modelling.Components.InPortShape.DomainClassId, partition.Store),
					partition.Store);
				// Location, line and column let an unresolved reference be reported at the place
				// in the file where it appeared. Line info is only set when the reader implements
				// IXmlLineInfo.
				moniker.Location = serializationContext.Location;

				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (global::System.FormatException)
			{
				// we expect the attribute value(s) to follow a standard format.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext,
					reader, this.MonikerAttributeName, typeof(global::System.Guid), attrValue);
				return null;
			}
			catch (global::System.OverflowException)
			{
				// we expect the attribute value(s) to follow a standard format.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext,
					reader, this.MonikerAttributeName, typeof(global::System.Guid), attrValue);
				return null;
			}
		}
		/// <summary>
		/// Unlike the class table, abstract descendants are kept here. A moniker only names an
		/// existing element by Id and never instantiates the class. Duplicate moniker tag names
		/// make Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.Components.InPortShape.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = classInfo.AllDescendants;
			if (descendants != null)
			{
				// For each Id, check whether a serializer exists and a monikertagname exists.
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo subClassInfo in descendants)
				{
					// attempt to get the corresponding serializer for this class.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer classSerializer =
						serializationContext.Directory.GetSerializer(subClassInfo.Id);
					if (classSerializer != null)
					{
						string monikerTagName = classSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// This class has a monikertagname so add it to the lookup table
							this.derivedClassMonikers.Add(monikerTagName, subClassInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes the Moniker for this element.
		/// </summary>
		/// <param name="serializationContext"/>
		/// <param name="element"/>
		/// <param name="writer"/>
		/// <param name="sourceRolePlayer"/>
		/// <param name="relSerializer"/>
		public override void WriteMoniker(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			#region Validate method parameters
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}
			#endregion
			
			// Calculate the qualified name for the instance
			string value = this.CalculateQualifiedName(serializationContext.Directory, element);
			
			// Write XmlTagName for monikers, most likely inPortShapeMoniker
			writer.WriteStartElement(this.MonikerTagName);

			// Write the qualified name of the object, with value like: <inPortShapeMoniker Id="..." />
			writer.WriteAttributeString(this.MonikerAttributeName, value);
			
			// The moniker is always a self-closing element with only the Id attribute. No
			// qualifier or parent path is written.
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes the element.
		/// </summary>
		/// <param name="serializationContext"/>
		/// <param name="element"/>
		/// <param name="writer"/>
		/// <param name="rootElementSettings"/>
		public override void Write(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			#region Validate method parameters
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			#endregion
			
			// write Xml start element for current class.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The schema namespace is only emitted when root settings provide one. Nested
				// shapes are written without a namespace.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// Version.ToString(4) throws ArgumentException when the version defines fewer than
			// four components. Root settings must therefore carry a full four-part version.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			
			// The Id is written in "D" form, the same form CreateMonikerInstance normalizes to, so
			// references written by WriteMoniker match this element on reload.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			
			// write the class attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped after a failure in the attributes, but the end element
			// below is still written, so the XML stays balanced.
			if (!serializationContext.Result.Failed)
			{				
				base.WriteElements(serializationContext, element, writer);
			}

			// Write closing tags
			writer.WriteEndElement();
		}
		/// <summary>
		/// Calculates the qualified name.
		/// </summary>
		/// <param name="directory"/>
		/// <param name="element"/>
		/// <returns></returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Validate method parameters
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			#endregion
			
			global::dorbevo.Modelling.Components.InPortShape shape = element as global::dorbevo.Modelling.Components.InPortShape;
			// The qualified name is only the element Id in "D" form, so a shape reference does not
			// depend on where the shape sits in the model.
			return shape.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Calculates the moniker qualifier.
		/// </summary>
		/// <param name="directory"/>
		/// <param name="element"/>
		/// <returns></returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Validate method parameters
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			#endregion
			
			// Shape monikers are global Guids, so no qualifier is prefixed to the Id.
			return string.Empty;
		}
		#endregion
	}
}
#pragma warning restore 1591
