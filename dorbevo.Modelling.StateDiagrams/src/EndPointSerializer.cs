namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using Microsoft.VisualStudio.Modeling;


	#region EndPointSerializer

	/// <summary>
	/// Serializer for EndPoint.
	/// </summary>
	public class EndPointSerializer : FlowElementSerializer
	{

		#region Member variables and constructors

		#pragma warning disable 219

		/// <summary>
		/// Lookup tables from descendant tags to their classes. Null means not yet built. Each is
		/// filled the first time an unfamiliar tag arrives and is kept for this serializer
		/// instance.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses = null;
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		#pragma warning restore 219

		/// <summary>
		/// EndPointSerializer Constructor.
		/// </summary>
		public EndPointSerializer() : base()
		{
		}

		#endregion

		#region ISerializer implementation.

		#region XmlTagName and MonikerName properties.

		/// <summary>
		/// XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			// Saved files contain these tags verbatim. Renaming one stops existing files from
			// being read by this serializer.
			[DebuggerStepThrough]
			get { return @"endPoint"; }
		}

		/// <summary>
		/// Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return @"endPointMoniker"; }
		}

		/// <summary>
		/// Moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Shared by WriteMoniker when writing a reference and by CreateMonikerInstance when
			// reading it.
			[DebuggerStepThrough]
			get { return @"name"; }
		}

		#endregion

		#region Read Logic

		/// <summary>
		/// Read this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element (will be null if not already instantiated).</param>
		/// <param name="reader">Xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if(reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}

			// Read any properties from the attributes - the reader should be on the attribute level.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// A self-closing tag such as <endPoint name="x"/> has no children and no end tag. Only
			// attributes are read, and the final Skip steps past the whole element.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Runs while the reader sits on child elements. It stops at the closing tag, at
				// end of file, or once the result is marked as failed.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Read any nested elements. 
					ReadElements(serializationContext, element, reader);
					
					// If we're not at EOF, and we still haven't processed the current
					// XmlElement, there's something invalid in the file, so give a warning and then skip it.
					if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements stops on any child it cannot place, so an element still
						// current here is unknown to EndPoint. It is reported as unexpected
						// content and the rest of the element is still read.
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// This skip is what advances the reader. If it were removed, ReadElements
						// would be handed the same unknown child again and the loop would not
						// terminate.
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Move off of the EndElement, if we're not already at EOF
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Try to create a new element, based on the current reader element.  If we do not know how to create an element from the current xml content, we return null. 
		/// This method is expected to leave the reader in the same state it was passed in, i.e. have a current position that is at the same element it was passed. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Partition in which to create new element.</param>
		/// <returns>New model element, or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}
			if(partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			// Remains null if the context has failed, the reader is not on an element, or no known
			// tag matches.
			ModelElement newElement = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the element name.
				string elementName = reader.LocalName;

				// Check if this element represents a EndPoint.
				if(string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create the EndPoint.
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct our lookup table for derived classes if we haven't done so already.
					if(this.derivedClasses == null)
					{
						// Filled only once per serializer, from the directory of the partition
						// passed in on that first call.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Get the derived class, if any, that corresponds to this element name.
					DomainClassInfo derivedClassInfo = null;
					// An unknown tag, or one that maps to no class, leaves the result null so
					// another serializer can try the element.
					if(this.derivedClasses.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Get the serializer for the derived class.
						EndPointSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as EndPointSerializer;

						// Create an instance of the derived class.
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			// A null result means the element was not recognized. The reader has not been moved.
			return newElement;
		}

		/// <summary>
		/// Create an element with the given id.  This is a hook allowing serializers to create our by-value element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>New element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No reader movement happens here, so the reader stays on the element it was given, as
			// TryCreateInstance requires.
			return new EndPoint(partition);
		}

		/// <summary>
		/// Construct a lookup table of derived classes and their corresponding XML tags, as needed when we receive a deserialize call.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Culture-sensitive comparison, the same one used against this serializer's own tag,
			// so both checks agree on what matches.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); 

			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(EndPoint.DomainClassId);
			// AllDescendants includes indirect subclasses, so a subtype several levels below
			// EndPoint is still reachable by its tag.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = classInfo.AllDescendants;
			
			if(derivedClassesInfo != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					// Abstract types are left out since no instance of them can be created from a
					// tag.
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					
					// We only care about concrete classes (i.e. ones that can have instances).
					if(!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						
						if(serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							
							// Check that it should have an xml tag. Though we should special-case an empty name correctly, for now we'll just skip it.
							if(!string.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws ArgumentException on a duplicate key, so
								// no two concrete EndPoint descendants may share an XML tag.
								this.derivedClasses.Add(xmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Moniker Read Logic

		/// <summary>
		/// Try to create a Moniker, based on the current reader element.  If we do not know how to create a moniker from the current xml content, we return null. 
		/// This method is expected to leave the reader in the same state it was passed in, i.e. have a current position that is at the same element it was passed. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Role player of relationship containing element.</param>
		/// <param name="relDomainClassId">Relationship id.</param>
		/// <param name="partition">Partition in which to create new element.</param>
		/// <returns>New Moniker, or null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}
			if(partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			// Remains null when reading cannot proceed or the tag belongs to no known class.
			Moniker newMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the element name.
				string elementName = reader.LocalName;

				// Check if this element represents a Moniker for a EndPoint.
				if(string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create the Moniker.
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct our lookup table for derived classes if we haven't done so already.
					if(derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Get the derived class, if any, that corresponds to this element name.
					DomainClassInfo derivedClassInfo = null;
					// The matching derived serializer then builds the moniker through its own
					// CreateMonikerInstance.
					if(this.derivedClassMonikers.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Get the Moniker serializer for the derived class.
						EndPointSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as EndPointSerializer;

						// Create an instance of the derived class Moniker.
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return newMoniker;
		}

		/// <summary>
		/// Create a moniker for this element.  This is a hook allowing serializers to create our moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Role player of relationship containing element.</param>
		/// <param name="relDomainClassId">relationship id.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Read in the moniker.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
		
			// Moniker must have a name.
			if (string.IsNullOrEmpty(monikerName))
			{
				// An absent or empty name attribute is reported and produces no moniker. The
				// reader position is unchanged.
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// MonikerizeReference will take the moniker string and attempt to resolve it via the archive-specific
			// moniker resolvers (which are set in the call to ReadObject).  At best, we'll construct a real
			// ElementMoniker, which we can then deal with at cross-file resolution time.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The unescaped attribute value is what gets passed on, and the referenced class is
			// always EndPoint's domain class id.
			Moniker createdMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, EndPoint.DomainClassId, monikerName, partition.Store);
			// Location, Line and Column let later error messages name the file and position of a
			// reference that does not resolve.
			createdMoniker.Location = serializationContext.Location;
		
			// Send the location information along to be used if error checking sees that the created moniker has some problem.
			IXmlLineInfo monikerLineInfo = reader as IXmlLineInfo;
			// Without line information from the reader, Line and Column keep their default values.
			if(monikerLineInfo != null)
			{
				createdMoniker.Line = monikerLineInfo.LineNumber;
				createdMoniker.Column = monikerLineInfo.LinePosition;
			}
	
			return createdMoniker;
		}

		/// <summary>
		/// Construct the hashtable for converting element names to the DomainClassInfo of the model element type. This should be done the first time we need to use it.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract descendants are kept in this table, unlike the element table, as long as
			// their serializer declares a moniker tag.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); 

			// Retrieve the DomainClassInfo for all domain classes derived from EndPoint.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(EndPoint.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = classInfo.AllDescendants;
			
			if(derivedClassesInfo != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					
					if(serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						
						// Check that it should have an xml tag. Though we should special-case an empty name correctly, for now we'll just skip it.
						if(!string.IsNullOrEmpty(monikerTagName))
						{
							// A moniker tag used by two descendants makes Add throw here too.
							this.derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		#endregion

		#region Moniker Write Logic

		/// <summary>
		/// Write this element as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param> 
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">Role player of relationship containing element.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}
			if(relSerializer == null)
			{
				throw new ArgumentNullException(@"relSerializer");
			}
			
			// The source border role player knows how to serialize backwards references to it.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			
			// Write the moniker.
			writer.WriteStartElement(this.MonikerTagName);
			// This attribute name has to match what CreateMonikerInstance reads, or written
			// references cannot be read back.
			writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}

		#endregion

		#region Write Logic

		/// <summary>
		/// Write this serializer's element to the provided xml writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="element">Element.</param> 
		/// <param name="rootElementSettings">Settings for root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}

			// The schema target namespace may be null if we have no plans to write out a schema.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The namespace is written only when a schema target namespace is given. Otherwise
				// the element has none.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write out any properties as attributes.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Nested elements are omitted after a failure in attribute writing. The end tag is
			// still written so the start tag is closed.
			if (!serializationContext.Result.Failed)
			{
				// Write any nested xml elements.  These will occur in outgoing role order for the
				// ModelElement's domain class.
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		#endregion

		#region Miscellaneous methods.

		/// <summary>
		/// Calculate the qualified name of an element, based on the its moniker value.  This is used to calculate types for elements in border positions, 
		/// e.g., in the case that they have subtypes.  For example, in a statechart with subtypes for state, substate would have a moniker of "/state/substate".
		/// Thus to find the type of the instance, we pass the containing state's qualified name and the instance's name to this method, and get back the full
		/// path, from which we can strip off the last part to get the type.
		/// </summary>
		/// <param name="directory">Serialization context.</param>
		/// <param name="element">Element.</param>		
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new System.ArgumentNullException(@"directory");
			}
			if(element == null)
			{
				throw new System.ArgumentNullException(@"element");
			}

			// The element is expected to be an EndPoint, and its Name supplies the last segment of
			// the path.
			EndPoint endPoint = element as EndPoint;

			string instanceName = endPoint.Name;

			// Taking Name "Done": no graph, or a graph with an empty name, gives "/Done". A fully
			// qualified graph name Q gives "Q/Done". Any other non-empty name N gives "/N/Done".
			string containingName = null;
			ModelElement stateGraph = endPoint.StateGraph;
			if (stateGraph != null)
			{
			#region Active Serializer Code
				// The graph's own serializer supplies its qualified name, so the result is
				// assembled by recursing up the containment chain.
				DomainClassXmlSerializer stateGraphSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				containingName = stateGraphSerializer.CalculateQualifiedName(directory, stateGraph);
			#endregion
			}

			// Because of the way the border machinery works, the root will not be null here.
			if (string.IsNullOrEmpty(containingName))
			{
				return string.Format(CultureInfo.CurrentCulture, @"/{0}", instanceName);
			}
			else
			{
				// Because the border machinery always generates fully qualified names, containingName should always be fully qualified, unless we're just writing
				// a new file save, in which case there won't be a border object (thus we'll never call CalculateQualifiedName) and the first if is sufficient.
				// We add this to be paranoid in case the border machinery changes.
				if (SimpleMonikerResolver.IsFullyQualified(containingName))
				{
					return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", containingName, instanceName);
				}
				else
				{
					// If it's not fully qualified, it's a top-level element, and needs a preceding slash.
					return string.Format(CultureInfo.CurrentCulture, @"/{0}/{1}", containingName, instanceName);
				}
			}
		}

		/// <summary>
		/// Gets the element's qualifier.
		/// </summary>
		/// <param name="directory">Serialization context.</param>
		/// <param name="element">Element.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new System.ArgumentNullException(@"directory");
			}
			if(element == null)
			{
				throw new System.ArgumentNullException(@"element");
			}
			EndPoint endPoint = element as EndPoint;

			// The qualifier comes from the containing graph, recursively. The chain ends with an
			// empty string at an element that has no graph.
			ModelElement stateGraph = endPoint.StateGraph;
			if (stateGraph != null)
			{
				#region Active Serializer Code
				DomainClassXmlSerializer stateGraphSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				return stateGraphSerializer.GetMonikerQualifier(directory, stateGraph);
				#endregion
			}

			// Otherwise, the element is top-level and qualified by just the root portion of its moniker, which is empty.
			return string.Empty;
		}

		#endregion
		
		#endregion
	}
	#endregion
}
