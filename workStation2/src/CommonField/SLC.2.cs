/*
 * Keeps one shared lookup table from a drive model name to the self-learning (auto-tuning) options
 * that model offers. Each option maps a code, stored as a string, to the text shown for it.
 * Callers read it as dict_self_learn[model][code]. That indexer throws KeyNotFoundException for an
 * unknown model or code, and TryGetValue avoids the throw. The field is public, static and not
 * readonly, so any caller can change or replace it, and every other user then sees the change.
 */
using System.Collections.Generic;

namespace workStation2.CommonField
{
    /// <summary>
    /// The table is built once, when the type is first used. Its collection initializer calls Add
    /// for each entry, so a model key listed twice makes that first use throw a
    /// TypeInitializationException.
    /// </summary>
    public static class SLC
    {
        /// <summary>
        /// There are 18 model entries, and each inner table has "0" for no operation. The other
        /// codes differ by model. Some models use "1" to "3", some only "1" and "2", and others
        /// "11" and "12". For example, dict_self_learn["T9000"]["2"] finds a label, while
        /// dict_self_learn["T9000T"]["2"] throws, because that model's codes are "0", "11" and
        /// "12". Keys are exact, case-sensitive strings such as "T800E_Inverter". Some tables hold
        /// Chinese labels and others English ones, so the model name decides the display language.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> dict_self_learn = new Dictionary<string, Dictionary<string, string>>()
        {
            {"T9000E",new Dictionary<string,string>()
            {
                {"0","No operation"},
                {"11","Synchronizer static self-learning"},
                {"12","Synchronization machine comprehensive self-learning" },
            } },//T9000E
            {"T9000",new Dictionary<string,string>()
            {
                {"0","无操作"},
                {"1","静态自学习"},
                {"2","动态自学习"},
                {"3","完全静态自学习" },
            } },//T9000
            {"Z8000T",new Dictionary<string,string>()
            {
                {"0","无操作"},
                {"11","SVC 同步机静态自学习（FVC 同步机空载自学习）" },
                {"12","SVC 同步机全面自学习（FVC 同步机带载自学习）" },
            } },//Z8000T
            {"T8000D",new Dictionary<string,string>()
            {
                {"0","无操作"},
                {"1","异步机静态自学习" },
                {"2","异步机全面自学习" },
                {"3","异步机完全静态自学习" },
            } },//T8000D
            {"T8000DE",new Dictionary<string,string>()
            {
                {"0","No operation"},
                {"1","Asynchronous motor static  auto-tuning " },
                {"2","Asynchronous motor auto-tuning" },
                {"3","Asynchronous motor dynamic parameters    auto-tuning" },
            } },//T8000DE
            {"T200E",new Dictionary<string,string>()
            {
                {"0","No operation"},
                {"1","static auto-tuning " },
                {"2","dynamic auto-tuning" },
                {"3","complete static auto-tuning" },
            } },//T200E
            {"NZ200T",new Dictionary<string,string>()
            {
                {"0","无操作"},
                {"11","同步机静态自学习" },
                {"12","同步机全面自学习" },
            } },//NZ200T
            {"Z2000T",new Dictionary<string,string>()
            {
                {"0","无操作"},
                {"11","SVC 同步机静态自学习（FVC 同步机空载自学习）" },
                {"12","SVC 同步机全面自学习（FVC 同步机带载自学习）" },
            } },//Z2000T
            {"SP60",new Dictionary<string,string>()
            {
                {"0","无操作"},
                {"11","SVC 同步机静态自学习（FVC 同步机空载自学习）" },
                {"12","SVC 同步机全面自学习（FVC 同步机带载自学习）" },
            } },//SP60
            {"T800_逆变",new Dictionary<string,string>()
            {
                {"0","无操作" },
                {"1","静态自学习" },
                {"2","动态自学习" },
            } },//T800_逆变
            {"T800E_Inverter",new Dictionary<string,string>()
            {
                {"0","No operation" },
                {"1","static auto-tuning " },
                {"2","dynamic auto-tuning" },
            } },//T800_逆变英文
            {"F808_逆变",new Dictionary<string,string>()
            {
                {"0","无操作" },
                {"1","静态自学习" },
                {"2","动态自学习" },
            } },//F808_逆变
            {"T9000T",new Dictionary<string,string>()
            {
                {"0","无操作" },
                {"11","静态自学习" },
                {"12","动态自学习" },
            } },//T9000T
            {"T9000TE",new Dictionary<string,string>()
            {
                {"0","No operation" },
                {"11","static auto-tuning " },
                {"12","dynamic auto-tuning" },
            } },//T9000TE
            {"T9000SE",new Dictionary<string,string>()
            {
                {"0","No operation"},
                {"11","Synchronizer static self-learning"},
                {"12","Synchronization machine comprehensive self-learning" },
            } },//T9000SE
            {"Z2001",new Dictionary<string,string>()
            {
                {"0","无操作" },
                {"1","静态自学习" },
                {"2","动态自学习" },
                {"3","完全静态自学习" },
            } },//Z2001
            {"T200",new Dictionary<string,string>()
            {
                {"0","无操作" },
                {"1","静态自学习" },
                {"2","动态自学习" },
                {"3","完全静态自学习" },
            } },//T200
            {"VSMJ",new Dictionary<string,string>()
            {
                {"0","No operation" },
                {"11","Static auto-tuning" },
                {"12","Dynamic auto-tuning" },
            } },//VSMJ
        };
    }
}
