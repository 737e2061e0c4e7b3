/*
 * Plain search and replace options, taken from the main form and stored through Config.
 */
namespace CsvEditor
{
    public class SearchInfo
    {
        //検索文字列
        public string Text;
        //置換検索文字列
        public string ReplaceText;
        public bool LoopTop = true;
        //文字種別を区別
        public bool DistinguishUpperLower;
        //完全一致
        public bool CompleteMatch;
    }
}
