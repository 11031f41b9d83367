/*
 * Loads a table of P3 One auxiliary events from the text file "auxevents.txt" in the executable's
 * directory and exposes it through a single shared list. P3AuxEvent is an immutable record holding
 * a number, a done flag, a name, a description and a range; it sorts and prints by name. The
 * private constructor of P3AuxEventList parses tab-separated lines and tidies each field. It keeps
 * only lines that are marked done, have a name and have a hex number that parses. The static field
 * initializer runs that constructor once, and Instance returns the result. If the file cannot be
 * read, the list keeps whatever was loaded before the error.
 */
using System;
using System.Collections;

using P3Tools.P3;
namespace P3Tools.P3
{
	/// <summary>
	/// Represents the P3 One auxilliary event.
	/// </summary>
	public class P3AuxEvent : IComparable
	{
		/// <summary>
		/// Raw event number as read from the table; Id exposes only its low seven bits.
		/// </summary>
		private byte m_PAENumber;
		private bool m_Done;
        private string m_Name;
        private string m_Description;
        private string m_Range;

        /// <summary>
        /// Default P3AuxEvent constructor.
        /// </summary>
        /// <param name="PAENumber">Number of the Auxevent.</param>
        /// <param name="Done">Shows wherther auxevent have been managed by original application.</param>
        public P3AuxEvent(byte PAENumber, bool Done, string Name, string Description, string Range)
		{
			this.m_PAENumber = PAENumber;
			this.m_Done = Done;
            this.m_Name = Name;
            this.m_Description = Description;
            this.m_Range = Range;
		}

        /// <summary>
        /// Number of the auxevent in the midi file.
        /// </summary>
        public byte PAENumber
		{
			get
			{
				return m_PAENumber;
			}
		}

        /// <summary>
        /// Id of the auxevent.
        /// </summary>
		public byte Id
		{
			get
			{
				// The top bit is masked off, so a number of 0x85 gives an Id of 0x05.
				return (byte) (m_PAENumber & 0x7F);
			}
		}

        /// <summary>
        /// Shows wherther auxevent have been managed by original application.
        /// </summary>
		public bool Done
		{
			get
			{
				return m_Done;
			}
		}

        /// <summary>
        /// Internal name.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Desctiption of the auxevent.
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
        }

        /// <summary>
        /// Normal range, when stated.
        /// </summary>
        public string Range
        {
            get
            {
                return m_Range;
            }
        }

        /// <summary>
        /// String representation
        /// </summary>
        /// <returns>Name property</returns>
        public override string ToString()
        {
            return Name;
        }

        #region IComparable Members

        /// <summary>
        /// Compares by Name
        /// </summary>
        /// <remarks>
        /// Uses String.CompareTo.
        /// </remarks>
        /// <returns>The comparison of the names, -1 if the types differ.</returns>
        public int CompareTo(object pObjectToCompare)
        {
            // The argument's runtime type is compared exactly, so any other type yields -1.
            // Matching names are ordered by string.CompareTo, which is culture-sensitive.
            if (this.GetType() == pObjectToCompare.GetType())
            {
                return this.Name.CompareTo(((P3AuxEvent)pObjectToCompare).Name);
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }


	/// <summary>
	/// Typed wrapper over CollectionBase. Every member routes through List, so items are stored as
	/// object and cast back to P3AuxEvent on the way out.
	/// </summary>
	[Serializable]
    public sealed class P3AuxEventList :CollectionBase
    {
        /// <summary>
        /// Delegates to the base enumerator and only adds a typed Current, which lets foreach over
        /// the list yield P3AuxEvent without a cast.
        /// </summary>
        public class P3AuxEventEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public P3AuxEventEnumerator(P3AuxEventList mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = temp.GetEnumerator();
            }

            public P3AuxEvent Current
            {
                get
                {
                    return (P3AuxEvent)(this.baseEnumerator.Current);
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return baseEnumerator.Current;
                }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }
        }
        /// <summary>
        /// Each line is read as columns: hex number, done mark, name, description, range. A missing
        /// column throws IndexOutOfRangeException inside its own try, so that field alone falls
        /// back to its default.
        /// </summary>
        private P3AuxEventList() 
        {
            string line = "";
            try
            {
                // The file name is appended directly to the result of GetExeDirectory. Any failure
                // opening or reading the file is absorbed by the outer catch.
                System.IO.StreamReader sr = new System.IO.StreamReader(Misc.Utilities.GetExeDirectory() + "auxevents.txt");
                while( (line = sr.ReadLine()) != null)
                {
                    string[] field = line.Split('\t');

                    int aux = 0;
                    bool done = false;
                    string name = "";
                    string desc = "";
                    string range = "";

                    // number is required
                    try
                    {
                        // A leading "0x" is removed before the hex parse, so "0x1A" gives 26. Text
                        // that does not parse becomes -1, which later excludes the line.
                        aux = Int32.Parse(field[0].Trim().Replace("0x",""), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch
                    {
                        aux = -1;
                    }

                    // checkbox
                    try
                    {
                        // Only "x" or "X" marks an entry as done; anything else, or a missing
                        // column, counts as not done.
                        done = (field[1].Trim().ToLower() == "x");
                    }
                    catch
                    {
                        done = false;
                    }
                    
                    // Name is required
                    try
                    {
                        name = field[2].Trim();
                        if (name != "")
                        {
                            // Upper-cases the first character and keeps the rest unchanged.
                            name = name.Substring(0,1).ToUpper() + name.Remove(0,1); 
                        }
                    }
                    catch
                    {
                        name = "";
                    }

                    // description
                    try
                    {
                        desc = field[3].Trim();
                        if (desc != "")
                        {
                            desc = desc.Substring(0,1).ToUpper() + desc.Remove(0,1); 
                            desc = desc.Replace("&","and");
                            desc = desc.Replace("  "," ");
                            desc = desc.Trim() + ".";
                            desc = desc.Replace("..", ".");
                        }
                    }
                    catch
                    {
                        desc = "";
                    }

                    // range
                    try
                    {
                        range = field[4].Trim();
                        if (range != "")
                        {
                            // The first character is capitalised before the parentheses are
                            // removed, so "(on & off)" becomes "on and off" with a lower-case
                            // start.
                            range = range.Substring(0,1).ToUpper() + range.Remove(0,1); 
                            range = range.Replace("(","");
                            range = range.Replace(")","");
                            range = range.Replace("&","and");
                            range = range.Replace("  "," ");
                            range = range.Trim();
                        }
                    }
                    catch
                    {
                        range = "";
                    }


                    // A line becomes an event only when it is marked done, has a non-empty name
                    // and its number parsed.
                    if (done && (name != "") && (aux != -1))
                    {
                        // The cast keeps only the low byte, so a number such as 0x105 is stored as
                        // 0x05.
                        Add(new P3AuxEvent((byte)aux,done,name,desc,range));
                    }
                }
        
                sr.Close();
        
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the list built by the static initializer, so the file is read once per
        /// application domain.
        /// </summary>
        public static P3AuxEventList Instance
        {
            get 
            {
                return instance; 
            }
        }

        /// <summary>
        /// Public copy constructors fill the list from the given items and do not read the file.
        /// </summary>
        public P3AuxEventList(P3AuxEventList val)
        {
            this.AddRange(val);
        }
        public P3AuxEventList(P3AuxEvent[] val)
        {
            this.AddRange(val);
        }
        public P3AuxEvent this[int index]
        {
            get
            {
                return ((P3AuxEvent)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }
        public int Add(P3AuxEvent val)
        {
            return List.Add(val);
        }
        public void AddRange(P3AuxEvent[] val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                this.Add(val[i]);
            }
        }
        public void AddRange(P3AuxEventList val)
        {
            for (int i = 0; i < val.Count; i++)
            {
                this.Add(val[i]);
            }
        }
        public bool Contains(P3AuxEvent val)
        {
            return List.Contains(val);
        }
        public void CopyTo(P3AuxEvent[] array, int index)
        {
            List.CopyTo(array, index);
        }
        public int IndexOf(P3AuxEvent val)
        {
            return List.IndexOf(val);
        }
        public void Insert(int index, P3AuxEvent val)
        {
            List.Insert(index, val);
        }
        /// <summary>
        /// The new GetEnumerator hides the base version, so foreach on a P3AuxEventList variable
        /// uses the typed enumerator.
        /// </summary>
        public new P3AuxEventEnumerator GetEnumerator()
        {
            return new P3AuxEventEnumerator(this);
        }
        public void Remove(P3AuxEvent val)
        {
            List.Remove(val);
        }
        /// <summary>
        /// Runs the file-reading constructor when the class is first initialised, before Instance
        /// can return it.
        /// </summary>
        private static P3AuxEventList instance = new P3AuxEventList();

    }
}
