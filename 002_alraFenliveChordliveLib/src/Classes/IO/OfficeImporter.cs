namespace alraFen.liveChord.liveLib.Classes.IO
{
	using System;
	using System.Runtime.InteropServices;
	using System.IO;
	using System.Text;
	using System.ComponentModel;
	using System.Runtime.InteropServices.ComTypes;


	/// <summary>
	/// Imports the text of Office documents through the IFilter interface.
	/// </summary>
	public class OfficeImporter : IImporter
	{
		public string Name
		{
			get { return "Office Importer"; }
		}

		/// <summary>
		/// A missing path or file returns before any progress report. Once the file exists,
		/// bgWorker must not be null.
		/// </summary>
		public IOResult Import(string filePath, BackgroundWorker bgWorker )
		{
			IOResult result = new IOResult();
			result.Successful = false;

			string szFileName = "";
            string szContent = "";

			int iCounter = 0;
			bool songAdded = false;

			//verify file path
			if ( string.IsNullOrEmpty( filePath ) )
			{
				result.Comments = "No file provided to import.";
				result.Result = null;
				result.Successful = false;

				return result;
			}

			if ( !File.Exists( filePath ) )
			{
				result.Comments = "File " + Path.GetFileName( filePath ) + " does not exist.";
				result.Result = null;
				result.Successful = false;

				return result;
			}

			try
			{
				int iProgress = 20;
				// Progress starts at 20 and rises by 2 per text read, capped at 80, then ends at
				// 85, so after 30 reads it stays at 80.
				bgWorker.ReportProgress( iProgress, "Importing Office document..." );

				szFileName = Path.GetFileNameWithoutExtension( filePath );

				//load file into the filter
                IFilter fil = ( IFilter )new CFilter();
                System.Runtime.InteropServices.ComTypes.IPersistFile doc = (System.Runtime.InteropServices.ComTypes.IPersistFile) fil;
                // The document is loaded through IPersistFile before Init, as the IFilter protocol
                // requires.
                doc.Load(filePath, 0);

				// Flags for init
				uint flags = 0;

				// Chunk Info
				STAT_CHUNK ck; 
                ck = new STAT_CHUNK();        
				
				// Initialize the indexer
				fil.Init( IFILTER_INIT.NONE, 0, null, ref flags ); 
				int init = 0;
				
				// Loop to get the values
				while ( init == 0 ) 
				{ 					
					fil.GetChunk( out ck ); 									
    
					if ( ck.flags == CHUNKSTATE.CHUNK_TEXT ) 
					{ 
						// This is where we get the contents 
						uint bufSize = 1000; 
						int res = 0;

						// Reading repeats while GetText returns 0x41709 or S_Ok; any other value
						// ends this chunk.
						while ( res == 0x41709 || res == Constants.S_Ok  )
						{
							try
							{
								// Reset on every pass because GetText overwrites bufSize with the
								// count actually copied, and that count limits the ToString below.
								bufSize = 1000;
								StringBuilder cb = new StringBuilder( ( int )bufSize );

								// Get the text
								res = fil.GetText( ref bufSize, cb );
								// Negative HRESULTs are failures, so only non-negative results add
								// text.
								if ( res >= 0 )
								{
									//append the found text to the one we already have
									szContent += cb.ToString( 0, ( int )bufSize );
								}

								iCounter++;

								//update progress
								if ( ( iProgress + 2 ) < 80 )
									iProgress += 2;
								else
									iProgress = 80;

								bgWorker.ReportProgress( iProgress, "Importing Office document..." );
								// Cancellation leaves the inner loop and ends the outer one; the song
								// for this chunk is still built.
								if ( bgWorker.CancellationPending )
								{
									init = 1;
									break;
								}

							}
							catch ( System.Runtime.InteropServices.COMException comException )
							{
								result.Successful = false;
								result.Comments = comException.Data + "\n" + comException.Message + "\n";
								result.Result = "";
                            }
                        
                        } 

                        //create our song object with the filter content
						Song newSong = new Song();

						newSong.Title = szFileName;
						newSong.SongKey = Common.DefaultKey;
						newSong.TransposeKey = Common.DefaultKey;
						newSong.Genre = Common.DefaultGenre;
						newSong.CenterAlign = false;
						newSong.ChordSize = Common.DefaultChordSize;
						newSong.IsInSongSet = false;
						newSong.LyricSize = Common.DefaultLyricSize;
						newSong.MetronomeOn = Common.DefaultShowMetronome;
						newSong.SegmentTitleSize = Common.DefaultSegmentTitleSize;
						newSong.SongID = -1;
						newSong.Tempo = Common.DefaultTempo;
						newSong.Timing = Common.DefaultTiming;


						// One song is added per document, at its first text chunk. Result holds
						// all text collected across chunks so far.
						if ( !songAdded )
						{
							result.Results.Add( newSong );
							songAdded = true;
						}
						result.Successful = true;
						result.Comments = "Successfully imported " + filePath;
						result.Result = szContent;
					}
				}

				//and we are done.
			}
			catch ( System.Runtime.InteropServices.COMException comException )
			{
				// The outer loop has no other exit, so it ends when a COM call throws. This check
				// keeps a result already filled from a text chunk.
				if ( !result.Successful )
				{
					result.Successful = false;
					result.Comments = comException.Message + "\n";
					result.Result = "";
				}
			}

			bgWorker.ReportProgress( 85, "Importing Office document..." );

			//return importe results
			return result;
		}
	}
}
