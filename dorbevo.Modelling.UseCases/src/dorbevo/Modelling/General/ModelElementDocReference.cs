/*
 * Holds one documentation reference for a model element as a serializable set of three settable
 * values: a URL string, a description and a reference type.
 */
using Microsoft;
using System.ComponentModel;

namespace dorbevo.Modelling.General
{

	[System.Serializable()]
	public class ModelElementDocReference
	{

		private string _URL;
		private string _Description;
		private ModelElementDocReferenceType _RefType;

		public ModelElementDocReference()
		{
			// The type defaults to URL, and both strings start empty rather than null until a
			// setter assigns them.
			_RefType = ModelElementDocReferenceType.URL;
			_URL = "";
			_Description = "";
		}

		public string URL
		{
			get { return _URL; }
			set { _URL = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		public ModelElementDocReferenceType RefType
		{
			get { return _RefType; }
			set { _RefType = value; }
		}

	}
}
