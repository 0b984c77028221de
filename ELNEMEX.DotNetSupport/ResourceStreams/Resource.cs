using System;

namespace ELNEMEX.DotNetSupport.ResourceStreams
{
	//##Core-Section##
	//##Summary##
	//Represents a resource with a name and a value.
    public class Resource
    {
        public Resource()
        {
            value = null;
            exception = null;
            missingfont = null;
        }

		//##Summary##
		//Gets or sets the value of this resource.
		public Object Value				
		{
            get
            {
                return (value);
            }
            set
            {
                this.value = value;
            }
		}

		//##Summary##
		//Gets or sets the value of this Exception.
		public Exception ResourceException
        {
            get
            {
                return (exception);
            }
            set
            {
                exception = value;
            }
		}

		//##Summary##
		//Gets or sets the value of this Name.
		public string Name
        {
            get
            {
                return (name);
            }
            set
            {
                name = value;
            }
		}

		//##Summary##
		//Gets or sets the MissingFontname
		public string MissingFont
        {
            get
            {
                return (missingfont);
            }
            set
            {
                // Assigning null is ignored, so an earlier font name is kept.
                if (value != null)
                    missingfont = value;
            }
		}

		//##Summary##
		//Gets or sets the Framework of the resource
		public string OriginalFramework
		{
			get
			{
                // A load error takes priority, so the framework is null even when a name was set
                // explicitly.
                if (ResourceException != null)
                    return null;
                if (this.originalframework == null)
                {
                    // A missing value gives an empty string, which keeps it distinct from the null
                    // reported for a failed load.
                    if (this.value == null)
                        return "";

                    string[] portions = this.value.GetType().AssemblyQualifiedName.Split(',');
                    if ((portions.Length > 0) && (portions[1].Equals(" mscorlib")) )
                    {
                        return (portions[0] + "," + portions[1] + "," + portions[3] + "," + portions[4]);
                    }
                    return this.value.GetType().AssemblyQualifiedName;

                }
                else
                    return (this.originalframework);

			}
			set
			{
                originalframework = value.ToString();
			}
		}


		private Object value;
		private Exception exception;
		private string missingfont;
		private string originalframework;
		private string name;
	}
	//##Core-Section-End##
}
