namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Serializer SynchronizationSerializer for DomainClass Synchronization.
	/// </summary>
	public class SynchronizationSerializer : global::dorbevo.Modelling.StateDiagrams.FlowElementSerializer
	{
		/// <summary>
		/// A case-sensitive dictionary that maps tag names to derived classes.
		/// Lazy constructed when a tag name doesn't match XmlTagName.
		/// If a serializer exists, it matches the class. So go get those
		/// serializers and get at their associated tag names. We'll need
		/// this when we get a tag.
		/// 
		/// This is not simply an optimization. We're constructing a map from unique
		/// strings (tag names) to types. This allows only one class per tag name.
		/// If we tried just walking backwards in the inheritance chain of the tag name's
		/// class using IsAssignableFrom, we might get an ambiguous match that would cause
		/// a correct xml file to fail to load.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// A case-sensitive dictionary that maps moniker tag names to derived domain
		/// classes. Lazy constructed when a monikerTag name doesn't match 
		/// MonikerTagName. If a serializer exists, it matches the class. So go get those
		/// serializers and get at their associated tag names. We'll need
		/// this when we get a tag.
		/// 
		/// This is not simply an optimization. We're constructing a map from unique
		/// strings (tag names) to types. This allows only one class per tag name.
		/// If we tried just walking backwards in the inheritance chain of the tag name's
		/// class using IsAssignableFrom, we might get an ambiguous match that would cause
		/// a correct xml file to fail to load.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// We need to support moniker attributes, and we need to override TryCreateInstance
		/// </summary>
		public SynchronizationSerializer() : base()
		{
		}
		/// <summary>
		/// The XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"synchronization"; }
		}
		
		/// <summary>
		/// The Xml tag name for associated moniker elements
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"synchronizationMoniker"; }
		}
		
		/// <summary>
		/// The Xml attribute name for associated moniker elements
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"name"; }
		}

		/// <summary>
		/// Reads from xml content and translate.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element"> Context element.</param>
		/// <param name="reader">Xml content reader.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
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
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only if the attributes loaded without error and the element
			// has content; an empty element such as <synchronization/> has no children.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);
					// Anything ReadElements leaves unconsumed at this level is an unknown element;
					// it is reported and skipped so the remaining siblings still load.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// This moves the reader past the end of this element whether or not the children were
			// read, leaving it on the next sibling.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Tries to create a new ModelElement instance associated with the current Xml element.
		/// we know that the current element is in our namespace, now we need
		/// to see which element we found
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>The new ModelElement instance, or null if the Xml element is not associated with this ModelElement type.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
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
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// A tag that matches neither this class nor any derived class leaves element
					// null, which tells the caller this serializer does not handle the tag.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The serializer registered for the derived class is expected to derive
						// from SynchronizationSerializer; if it does not, the cast gives null and
						// the next line throws.
						global::dorbevo.Modelling.StateDiagrams.SynchronizationSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::dorbevo.Modelling.StateDiagrams.SynchronizationSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// Create a new instance of global::dorbevo.Modelling.StateDiagrams.Synchronization.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new global::dorbevo.Modelling.StateDiagrams.Synchronization(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
		}
			/// <summary>
		/// Construct name-to-type map for derived classes for TryCreateInstance.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The map is filled only once per serializer instance and reused for every later tag;
			// tag names are compared with the current culture, matching the comparison against
			// XmlTagName in TryCreateInstance.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.StateDiagrams.Synchronization.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> list = domainClass.AllDescendants;
			if (list != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in list)
				{
					global::System.Type descendantImplClass = descendant.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!descendantImplClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (descendantSerializer != null)
						{
							string descendantXmlTagName = descendantSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(descendantXmlTagName))
							{
								// Add throws ArgumentException if two concrete descendants share a
								// tag name, so every tag name must map to exactly one class.
								this.derivedClasses.Add(descendantXmlTagName, descendant);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Does a custom MonikerAttributeName attribute exist and is this relationship appropriate?
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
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
			global::Microsoft.VisualStudio.Modeling.Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// An unknown moniker tag leaves result null, so the caller can try other
					// serializers.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						global::dorbevo.Modelling.StateDiagrams.SynchronizationSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::dorbevo.Modelling.StateDiagrams.SynchronizationSerializer;
						result = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Create a new instance of the moniker on the specified relationship
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
            // The attribute value is unescaped before use; a missing attribute and an empty value
            // are both reported as a missing moniker.
            string monikerValue = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerValue))
			{
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// The reference is resolved later by the store; only the raw name and the target
			// domain class are recorded now. relSerializer is null if relDomainClassId has no
			// relationship serializer, and this line then throws.
			global::Microsoft.VisualStudio.Modeling.Moniker newMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::dorbevo.Modelling.StateDiagrams.Synchronization.DomainClassId, monikerValue, partition.Store);
			// Location, line and column are stored so that an unresolved moniker can be reported
			// at its place in the file.
			newMoniker.Location = serializationContext.Location;
			// Line information is available only when the reader implements IXmlLineInfo;
			// otherwise the moniker keeps no position.
			global::System.Xml.IXmlLineInfo xmlLineInfo = reader as global::System.Xml.IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				newMoniker.Line = xmlLineInfo.LineNumber;
				newMoniker.Column = xmlLineInfo.LinePosition;
			}
			return newMoniker;
		}
		/// <summary>
		/// Construct name-to-type map for derived classes for TryCreateMonikerInstance.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract descendants are kept here, since a moniker only
			// refers to an existing element and creates none.
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.StateDiagrams.Synchronization.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> list = domainClass.AllDescendants;
			if (list != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in list)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null)
					{
						string descendantMonikerTagName = descendantSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(descendantMonikerTagName))
						{
							// As with the element table, a duplicate moniker tag name among
							// descendants makes Add throw.
							this.derivedClassMonikers.Add(descendantMonikerTagName, descendant);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write a moniker description into the instance document.
		/// </summary>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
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
			// The written value is whatever the relationship serializer produces for this
			// reference, and it is read back through MonikerizeReference.
			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write element into the instance document.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element"> ModelElement instance to be serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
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
			// The element is written in the schema namespace only when it is the root and a target
			// namespace is given; nested elements inherit the namespace from their parent.
			if (null != rootElementSettings
				&& !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (null != rootElementSettings
				&& rootElementSettings.Version != null)
			{
				// ToString(4) writes all four version parts, for example 1.0.0.0.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped once writing the attributes has failed, but the end tag
			// is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
	
		/// <summary>
		/// Calculates the qualified name of an element
		/// 
		/// If this element is the root element, then this method should
		/// return a null/empty string.
		/// </summary>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
		
			// The "as" cast yields null for any element that is not a Synchronization, and the
			// next line then throws NullReferenceException; callers must pass only Synchronization
			// elements.
			global::dorbevo.Modelling.StateDiagrams.Synchronization synchronization = element as global::dorbevo.Modelling.StateDiagrams.Synchronization ;
			
			string localName = synchronization.Name;
			
			
			string parentElementQualifiedName = null;
			// The name is qualified by the containing state graph; without a graph it becomes
			// "/Name".
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = synchronization.StateGraph ;
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer =
					directory.GetSerializer(parentElement.GetDomainClass().Id);
				parentElementQualifiedName = parentSerializer.CalculateQualifiedName(directory, parentElement);
			}
		
			// A parent with no qualified name, such as a root, gives "/Name".
			if (string.IsNullOrEmpty(parentElementQualifiedName))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, @"/{0}", localName);
			}
			else
			{
				// A fully qualified parent name already begins with "/", so "/Graph" and "Sync"
				// give "/Graph/Sync"; a relative parent "Graph" gets a leading slash, giving
				// "/Graph/Sync".
				if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentElementQualifiedName))
				{
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, @"{0}/{1}", parentElementQualifiedName, localName);
				}
				else
				{
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, @"/{0}/{1}", parentElementQualifiedName, localName);
				}
			}
		
			
		}

		/// <summary>
		/// If the qualified name is fully or relatively qualified, this method can
		/// be called to get its fully qualified qualifier.
		/// </summary>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			// A non-Synchronization element makes target null and the next line throws.
			global::dorbevo.Modelling.StateDiagrams.Synchronization target = element as global::dorbevo.Modelling.StateDiagrams.Synchronization;
		
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = target.StateGraph;
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer =
					directory.GetSerializer(parentElement.GetDomainClass().Id);
				// The qualifier comes from the containing state graph, so every synchronization in
				// one graph shares it; with no graph the qualifier is empty.
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			else return string.Empty;
		}
	}
}
