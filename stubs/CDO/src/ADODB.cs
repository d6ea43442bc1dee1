// Stand-in for the ADODB COM library (msado15.dll, Windows only) as CDO uses it: the Fields of a
// message configuration, whose changes take effect on Update, and the Stream that holds a message's
// MIME text and saves it to a file.
using System;
using System.Collections;
using System.IO;

namespace ADODB
{
	public enum StreamTypeEnum
	{
		adTypeBinary = 1,
		adTypeText = 2
	}

	public enum SaveOptionsEnum
	{
		adSaveCreateNotExist = 1,
		adSaveCreateOverWrite = 2
	}

	/// <summary>One named field; a new Value is pending until <see cref="Fields.Update"/>.</summary>
	public class Field
	{
		internal object committed;
		internal bool changed;
		private object value;

		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				this.changed = true;
			}
		}
	}

	/// <summary>Fields keyed by name (case-insensitive); a name not yet present is added on first use.</summary>
	public class Fields
	{
		private readonly Hashtable items = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public Field this[object index]
		{
			get
			{
				string name = Convert.ToString(index);
				Field field = (Field)this.items[name];
				if (field == null)
				{
					field = new Field();
					this.items[name] = field;
				}
				return field;
			}
		}

		/// <summary>Commits every pending change.</summary>
		public void Update()
		{
			foreach (Field field in this.items.Values)
			{
				if (field.changed)
				{
					field.committed = field.Value;
					field.changed = false;
				}
			}
		}

		/// <summary>The committed value of a field, or null.</summary>
		internal object Committed(string name)
		{
			Field field = (Field)this.items[name];
			return field == null ? null : field.committed;
		}
	}

	/// <summary>The bytes of a message in its MIME form.</summary>
	public class Stream
	{
		private byte[] content;

		internal Stream(byte[] content)
		{
			this.content = content;
			this.Type = StreamTypeEnum.adTypeBinary;
		}

		public StreamTypeEnum Type { get; set; }

		public void SaveToFile(string FileName, SaveOptionsEnum Options)
		{
			if (this.content == null)
				throw new InvalidOperationException("The stream is closed.");
			FileMode mode = Options == SaveOptionsEnum.adSaveCreateOverWrite ? FileMode.Create : FileMode.CreateNew;
			using (FileStream file = new FileStream(FileName, mode, FileAccess.Write))
				file.Write(this.content, 0, this.content.Length);
		}

		public void Close()
		{
			this.content = null;
		}
	}
}
