using System.Threading.Tasks;

namespace Obsalin
{
    /// <summary>One of the tool's extractors, made from a code that the tool service sends: the code's first line
    /// is the name the session finds it under, each further line a "key=value" code that its Action registers
    /// for the tool, so that App.ProsesCode answers it.</summary>
    public class ExtractorBase
    {
        public ExtractorBase(AppSession session)
        {
            Session = session;
        }

        public AppSession Session { get; }
        public string Code { get; set; } = "";
        public int ToolId { get; set; }
        /// <summary>The id of the code this extractor is made for.</summary>
        public virtual int Id => 0;
        public string Name => Code.Split('\n')[0].Trim();
        public bool IsValidSession => Session?.Cfg != null;

        public void ToRuntime(ref AppSession session)
        {
            session.Extractors[Name] = this;
        }

        public Task Action()
        {
            foreach (var pair in App.CodePairs(Code))
                App.IsiListKode(ToolId, Id, pair.Key, pair.Value);
            return Task.CompletedTask;
        }
    }

    public class Extractor_75 : ExtractorBase { public Extractor_75(AppSession session) : base(session) { } public override int Id => 75; }
    public class Extractor_85 : ExtractorBase { public Extractor_85(AppSession session) : base(session) { } public override int Id => 85; }
    public class Extractor_130 : ExtractorBase { public Extractor_130(AppSession session) : base(session) { } public override int Id => 130; }
    public class Extractor_218 : ExtractorBase { public Extractor_218(AppSession session) : base(session) { } public override int Id => 218; }
    public class Extractor_242 : ExtractorBase { public Extractor_242(AppSession session) : base(session) { } public override int Id => 242; }
    public class Extractor_249 : ExtractorBase { public Extractor_249(AppSession session) : base(session) { } public override int Id => 249; }
    public class Extractor_250 : ExtractorBase { public Extractor_250(AppSession session) : base(session) { } public override int Id => 250; }
    public class Extractor_278 : ExtractorBase { public Extractor_278(AppSession session) : base(session) { } public override int Id => 278; }
    public class Extractor_287 : ExtractorBase { public Extractor_287(AppSession session) : base(session) { } public override int Id => 287; }
}
