using System;
using System.IO;
using System.Security.Cryptography;

namespace Common.FileHelper
{
	public delegate void PassInfoEventHandler(PassInfoEventArgs e);

	public delegate void SectorInfoEventHandler(SectorInfoEventArgs e);

	public delegate void WipeDoneEventHandler(WipeDoneEventArgs e);

	public delegate void WipeErrorEventHandler(WipeErrorEventArgs e);


	/// <summary>
	/// Overwrites a file's contents with random data several times before deleting it,
	/// to make it hard to recover the original content.
	/// </summary>
	public class SecureDeleteFile
	{
		/// <summary>
		/// Kept as a double so the division below is done in floating point and Math.Ceiling can
		/// round a partial sector up.
		/// </summary>
		private const double SectorLength = 512;

		/// <summary>
		/// Buffer size for one overwrite; every sector write is this long, so the last write pads
		/// the file up to a multiple of 512 bytes.
		/// </summary>
		private const int SectorByteLength = 512;

		/// <summary>
		/// Pass Info Event  
		/// </summary>
		private PassInfoEventHandler PassInfoEventHandle;

		/// <summary>
		/// Sector Info Event
		/// </summary>
		private SectorInfoEventHandler SectorInfoEventHandle;

		/// <summary>
		/// WipeDone Event
		/// </summary>
		private WipeDoneEventHandler WipeDoneEventHandle;

		/// <summary>
		/// WipeError Event
		/// </summary>
		private WipeErrorEventHandler WipeErrorEventHandle;

		public SecureDeleteFile()
		{
		}

		/// <summary>
		/// WipeFile
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="timesToWrite"></param>
		public void WipeFile(String filename, int timesToWrite)
		{
			try
			{
				//check if the file exists
				if (File.Exists(filename))
				{
					//Set the file to normal in case it is read-only
					File.SetAttributes(filename, FileAttributes.Normal);

					//Calculate the total number of sectors in the file
					double sectors = Math.Ceiling(new FileInfo(filename).Length / SectorLength);
					byte [] dummyBuffer = new byte[SectorByteLength];
					RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
				
					// FileShare.None keeps other processes from opening the file while it is being
					// overwritten.
					FileStream inputStream = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
					try
					{
				
					//Overwrite the file
					int pass = 0;
					int sectorsNumber = 0;
					for (pass=0; pass<timesToWrite; pass++)
					{
						UpdatePassInfo(pass+1, timesToWrite);
						// Each pass must start from the beginning, otherwise the second pass would
						// append after the first.
						inputStream.Position = 0;

						//Go to each sector in the file
						for(sectorsNumber=0;sectorsNumber<sectors; sectorsNumber++)
						{
							// The sector count is converted to int for the event; a file above
							// about 1 TB would overflow this conversion and throw.
							UpdateSectorInfo(sectorsNumber+1, Convert.ToInt32(sectors));
							//Write a random sector
							rng.GetBytes(dummyBuffer);
							inputStream.Write(dummyBuffer, 0, dummyBuffer.Length);
						}
					}
		
					inputStream.Flush();
					// Truncating to zero length before deletion leaves no data in the directory
					// entry's allocated size.
					inputStream.SetLength(0);
					}
					finally
					{
						inputStream.Close();
					}

					//Set file date to DateTime.MaxValue
					DateTime dt = DateTime.MaxValue;
					File.SetCreationTime(filename, dt);
					File.SetLastAccessTime(filename, dt);
					File.SetLastWriteTime(filename, dt);

					//Finally, delete the file
					File.Delete(filename);
					WipeDone();
				}
			}
			catch (Exception ex)
			{
				// With a WipeError subscriber the exception is passed to it and swallowed; without
				// one it is rethrown to the caller.
				if (WipeErrorEventHandle != null)
				{
					WipeError(ex);
				}
				else
				{
					// Rethrowing with "throw ex" resets the stack trace to this method.
					throw ex;
				}
			}
		}

		#region Events Handling
		
		/// <summary>
		/// PassInfoEvent
		/// </summary>
		public event PassInfoEventHandler PassInfoEvent
		{
			// Synchronized locks on the instance so concurrent add and remove calls cannot lose a
			// subscriber.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				PassInfoEventHandle += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				PassInfoEventHandle -= value;
			}
		}

		/// <summary>
		/// UpdatePassInfo
		/// </summary>
		/// <param name="currentPass"></param>
		/// <param name="totalPasses"></param>
		private void UpdatePassInfo(int currentPass, int totalPasses)
		{
			if (PassInfoEventHandle != null)
				PassInfoEventHandle(new PassInfoEventArgs(currentPass, totalPasses));
		}

		/// <summary>
		/// SectorInfoEvent
		/// </summary>
		public event SectorInfoEventHandler SectorInfoEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				SectorInfoEventHandle += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				SectorInfoEventHandle -= value;
			}
		}

		/// <summary>
		/// UpdateSectorInfo
		/// </summary>
		/// <param name="currentSector"></param>
		/// <param name="totalSectors"></param>
		private void UpdateSectorInfo(int currentSector, int totalSectors)
		{
			if (SectorInfoEventHandle != null)
				SectorInfoEventHandle(new SectorInfoEventArgs(currentSector, totalSectors));
		}

		/// <summary>
		/// WipeDoneEvent
		/// </summary>
		public event WipeDoneEventHandler WipeDoneEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				WipeDoneEventHandle += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				WipeDoneEventHandle -= value;
			}
		}

		/// <summary>
		/// WipeDone
		/// </summary>
		private void WipeDone()
		{
			if (WipeDoneEventHandle != null)
				WipeDoneEventHandle(new WipeDoneEventArgs());
		}

		/// <summary>
		/// WipeErrorEvent
		/// </summary>
		public event WipeErrorEventHandler WipeErrorEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				WipeErrorEventHandle += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				WipeErrorEventHandle -= value;
			}
		}

		/// <summary>
		/// WipeError
		/// </summary>
		/// <param name="ex"></param>
		private void WipeError(Exception ex)
		{
			// Only called after the caller has checked that a subscriber exists.
			WipeErrorEventHandle(new WipeErrorEventArgs(ex));
		}

		#endregion // Events Handling
	}

	
	/// <summary>
	/// Provides data for the PassInfo event.
	/// </summary>
	public class PassInfoEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the Current Pass Number
		/// </summary>
		private readonly int cPass;
		
		/// <summary>
		/// Holds the Total Number of Passes
		/// </summary>
		private readonly int tPass;

		/// <summary>
		/// Initializes a new instance of the PassInfoEventArgs class.
		/// </summary>
		/// <param name="currentPass"></param>
		/// <param name="totalPasses"></param>
		public PassInfoEventArgs(int currentPass, int totalPasses)
		{
			cPass=currentPass;
			tPass=totalPasses;		
		}

		/// <summary>
		/// Gets the CurrentPass Value
		/// </summary>
		public int CurrentPass
		{
			get{return cPass;}
		}

		/// <summary>
		/// Gets the TotalPasses Value
		/// </summary>
		public int TotalPasses
		{
			get{return tPass;}
		}
	}
	
	/// <summary>
	/// Provides data for the SectorInfo event.
	/// </summary>
	public class SectorInfoEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the Current Sector Number
		/// </summary>
		private readonly int cSector;

		/// <summary>
		/// Holds the Total Number of Sectors
		/// </summary>
		private readonly int tSectors;

		/// <summary>
		/// Initializes a new instance of the SectorInfoEventArgs class.
		/// </summary>
		/// <param name="currentSector"></param>
		/// <param name="totalSectors"></param>
		public SectorInfoEventArgs(int currentSector, int totalSectors)
		{
			cSector=currentSector;
			tSectors=totalSectors;
		}

		/// <summary>
		/// Gets the CurrentSector Value
		/// </summary>
		public int CurrentSector
		{
			get{return cSector;}
		}

		/// <summary>
		/// Gets the TotalSectors Value
		/// </summary>
		public int TotalSectors
		{
			get{return tSectors;}
		}
	}
	
	/// <summary>
	/// Provides data for the WipeDone event.
	/// </summary>
	public class WipeDoneEventArgs : EventArgs
	{
		///<summary>
		/// Initializes a new instance of the WipeDoneEventArgs class.
		/// </summary>
		public WipeDoneEventArgs()
		{
		}
	}

	
	/// <summary>
	/// Provides data for the WipeError event.
	/// </summary>
	public class WipeErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the Wipe Error
		/// </summary>
		private readonly Exception ex;

		/// <summary>
		/// Initializes a new instance of the WipeErrorEventArgs class.
		/// </summary>
		/// <param name="error"></param>
		public WipeErrorEventArgs(Exception error)
		{
			ex=error;
		}

		/// <summary>
		/// Gets the WipeError Value
		/// </summary>
		public Exception WipeError
		{
			get{return ex;}
		}
	}
}
