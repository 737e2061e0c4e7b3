/*
 * Splits CSV text from a TextReader into records, one ReadFields call per record. Delimiters and
 * line breaks inside double-quoted sections are kept as text, and a doubled quote there becomes
 * one literal quote. Callers loop while EndOfData is false, and the flag is set when the reader
 * runs out. The static LineNum walks a separate reader with the same quoting rules to count
 * records up front, so a grid can be sized before parsing. Dispose closes the wrapped reader.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CsvEditor
{
	/// <summary> CSV形式の文字列から、一行ずつデータを解析して、項目を返す。 </summary>
	public class CsvParser : IDisposable
	{
		private TextReader reader;
        private bool endOfData;
        private char delimiter = ',';
        private bool trimWhiteSpace = true;
        /// <summary>
        /// Reused across calls: it is cleared at the start of each ReadFields and copied out with
        /// ToArray, so the returned arrays are not shared.
        /// </summary>
        private List<string> fields = new List<string>();
		
		/// <param name="reader">解析したいCSV形式の文字列を渡す</param>
		public CsvParser(TextReader reader)
		{
			this.reader = reader;
		}

		/// <summary> すべてのフィールドを読み込むまではfalse </summary>
		public bool EndOfData 
        { 
            get
            {
                return endOfData;
           }
        }

        public bool TrimWhiteSpace
        {
            get
            {
                return trimWhiteSpace;
            }
            set
            {
                trimWhiteSpace = value;
            }
        }

        public char Delimiter
        {
            get
            {
                return delimiter;
            }
            set
            {
                delimiter = value;
            }
        }

		/// <summary> 1行を読んで、各フィールドを配列で返す </summary>
		public string[] ReadFields()
		{
            fields.Clear();

			// end stops the outer loop at a line feed or at end of input. A delimiter only ends
			// the current field.
			bool end = false;
			while(!end)
			{
				string field = "";
				bool quote = false;		// フィールドの中にある quote が 始まり か 終わり か を判定

				while (true)
				{
					int ch_code = reader.Read();
                    // At end of input the field built so far is still added, so a last line
                    // without a line break still yields its fields. Empty input yields one empty
                    // field.
                    if (ch_code == -1)
                    {
                        end = true;
                        endOfData = true;
                        break;
                    }

                    char ch = (char)ch_code;

                    if (quote)
					{
                        if (ch == '\"')
                        {
                            // Inside quotes, two quotes in a row become one, and the second is
                            // consumed by Read. For a""b inside quotes the field gets a"b.
                            if (reader.Peek() == '\"')
                            {
                                field += ch;
                                reader.Read();
                            }
                            else
                            {
                                quote = false;
                            }
                        }
                        else
                        {
                            field += ch;
                        }
					}
					else
					{
                        bool endField = false;
                        switch (ch)
						{
							case '\n':  endField = end = true;  break; //1行が終わり
							// \r is dropped only outside quotes. Inside a quoted section it is
							// kept in the field.
							case '\r':  break;  //\rの文字を無視する
							// A quote outside quoted mode opens it even in mid-field, and the
							// quote itself is not kept. Text after a closing quote is appended to
							// the same field, so "ab"c reads as abc.
							case '"':   quote = true;   break;
							default :   if(delimiter == ch) endField = true;    //区切り文字
									else    field += ch;    //それ以外はフィールドに追加
									break;      
						}

                        if (endField) break;
					}
				}
                // Trim runs on the finished field, so it also removes spaces that were inside
                // quotes.
                if(trimWhiteSpace) field = field.Trim();
                fields.Add(field);
			}
            // A line break at the very end ends the data too, so it gives no extra empty record.
            if (reader.Peek() == -1) endOfData = true;

            return fields.ToArray();
		}

        //csvの行の数
        public static int LineNum(TextReader reader)
        {
            int lineCounter = 0;

            bool quote = false;		// フィールドの中にある quote が 始まり か 終わり か を判定
            // last remembers the final character read, so the code can tell whether the text ends
            // with a line feed.
            int last = -1;

            while (true)
            {
                int ch_code = reader.Read();

                if (ch_code == -1)	break;
                last = ch_code;

                char ch = (char)ch_code;

                if(quote)  //クォート
                {
                    if (ch == '\"')
                    {
                        if (reader.Peek() == '\"')
                        {
                            reader.Read();
                        }
                        else
                        {
                            quote = false;
                        }
                    }
                }
                else
                {
                    switch (ch)
                    {
                        case '\n':
                            // Only line feeds outside quotes are counted, so a quoted multi-line
                            // field counts once. For "a\nb",c\n the count is 1.
                            lineCounter++;
                            break;
                        case '"':
                            quote = true;  
                            break;
                    }
                }
            }

            // A last line without a line break is counted too.
            if (last != -1 && last != '\n') lineCounter++;
            return lineCounter;
        }

		#region IDisposable メンバ

		/// <summary>
		/// Closes the reader passed to the constructor, so that reader cannot be used after the
		/// parser is disposed.
		/// </summary>
		public void Dispose()
		{
			reader.Close();
		}

		#endregion
	}
}
