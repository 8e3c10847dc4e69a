/*
 * Greedy word wrap: text is split on spaces, newlines and tabs, and words are packed into lines of
 * at most a set number of characters joined by '\n'. The three public methods run the same steps
 * with limits of duzina, 12 or 25. They share wrappedText, which holds the last result. A string
 * equal to it is returned as is, so output that was just wrapped passes through unchanged.
 */
using UnityEngine;


	public class WrapText : MonoBehaviour {



		#region variables
		
		// Const.
		private int maxLineCharsMiniIgre = 12;

		private int maxLineCharsMiniIgreFortune = 25;

		
		// Our internals.
		private string wrappedText= string.Empty;
		
		#endregion



		/// <summary>
		/// Example with duzina 6 and "aa bbb cccc": "aa" starts the line, "bbb" fits (2+1+3=6) and
		/// "cccc" doesn't (6+1+4=11), giving "aa bbb\ncccc".
		/// </summary>
		public string SrediDuzinuTekstaCustom(string text, int duzina) {
			
			
			string language = PlayerPrefs.GetString("jezik", "Engleski");
			
			if(text != wrappedText) { 
				int wrappedLength= 0;
				wrappedText= string.Empty;
				string wLine= string.Empty;
				char[] separators= {' ', '\n', '\t'};
				// Repeated separators yield empty words, and each one adds a space while it still
				// fits, so "aa  bb" keeps both spaces.
				string[] words= text.Split(separators);
				
				for(int i= 0; i < words.Length; ++i) { 
					string word= words[i].Trim();
					
					if(i == 0) { 
						wLine= word;
						wrappedLength= word.Length;
					} else if( wrappedLength + (wrappedLength>0?1:0) + word.Length <= duzina) { 
						if(wrappedLength > 0) { 
							wLine+= ' '; 
							wrappedLength+= 1;
						}
						
						wLine+= word;
						wrappedLength+= word.Length;
					} else { 
						if(wrappedText.Length > 0) { wrappedText+= '\n'; }
						wrappedText+= wLine;
						
						wLine= word;
						wrappedLength= word.Length;
					}
				}
				
				
				
				// Appends the pending last line unless it is empty.
				if(wrappedLength > 0) {
					if(wrappedText.Length > 0) { wrappedText+= '\n'; }
					wrappedText+= wLine; 
				}
				
				text= wrappedText; 
			}
			return text;
		}


					
					/// <summary>
					/// Runs the same algorithm with the 12-character limit from
					/// maxLineCharsMiniIgre.
					/// </summary>
					public string SrediDuzinuTeksta(string text) {


						if(text != wrappedText) { 
							int wrappedLength= 0;
							wrappedText= string.Empty;
							string wLine= string.Empty;
							char[] separators= {' ', '\n', '\t'};
							string[] words= text.Split(separators);
							
							for(int i= 0; i < words.Length; ++i) { 
								string word= words[i].Trim();
								
								if(i == 0) { 
									wLine= word;
									wrappedLength= word.Length;
								} else if( wrappedLength + (wrappedLength>0?1:0) + word.Length <= maxLineCharsMiniIgre) { 
									if(wrappedLength > 0) { 
										wLine+= ' '; 
										wrappedLength+= 1;
									}
									
									wLine+= word;
									wrappedLength+= word.Length;
								} else { 
									if(wrappedText.Length > 0) { wrappedText+= '\n'; }
									wrappedText+= wLine;
									
									wLine= word;
									wrappedLength= word.Length;
								}
							}
							
							
							
							if(wrappedLength > 0) {
								if(wrappedText.Length > 0) { wrappedText+= '\n'; }
								wrappedText+= wLine; 
							}
							
							text= wrappedText; 
						}
						return text;
					}
					
					
					
					
					/// <summary>
					/// Runs the same algorithm with the 25-character limit from
					/// maxLineCharsMiniIgreFortune.
					/// </summary>
					public string SrediDuzinuTekstaCookie(string text) {

						if(text != wrappedText) { 
							int wrappedLength= 0;
							wrappedText= string.Empty;
							string wLine= string.Empty;
							char[] separators= {' ', '\n', '\t'};
							string[] words= text.Split(separators);
							
							for(int i= 0; i < words.Length; ++i) { 
								string word= words[i].Trim();
								
								if(i == 0) { 
									wLine= word;
									wrappedLength= word.Length;
								} else if( wrappedLength + (wrappedLength>0?1:0) + word.Length <= maxLineCharsMiniIgreFortune) { 
									if(wrappedLength > 0) { 
										wLine+= ' '; 
										wrappedLength+= 1;
									}
									
									wLine+= word;
									wrappedLength+= word.Length;
								} else { 
									if(wrappedText.Length > 0) { wrappedText+= '\n'; }
									wrappedText+= wLine;
									
									wLine= word;
									wrappedLength= word.Length;
								}
							}
							
							
							
							if(wrappedLength > 0) {
								if(wrappedText.Length > 0) { wrappedText+= '\n'; }
								wrappedText+= wLine; 
							}
							
							text= wrappedText; 
						}
						return text;
					}
					
					
					

	}
