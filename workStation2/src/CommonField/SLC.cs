/*
 * Maps each drive model name to the auto-tuning (self-learning) command codes it accepts and the
 * label shown for each code. The outer dictionary is keyed by model string and the inner one by
 * code string, so dict_self_learn["T9000"]["2"] returns the T9000 dynamic self-learning label. The
 * table is built once in the static constructor. Labels are Chinese for some keys and English for
 * others. Keys are matched exactly, case included, because the dictionaries use the default string
 * comparer.
 */
using System.Collections.Generic;

namespace workStation2.CommonField
{
    //自学习Code全局字段

    public static class SLC
    {
        /// <summary>
        /// The outer key is the model name, the inner key is the code as a decimal string, and the
        /// value is the display label. Two code schemes coexist. Keys such as T9000, T8000D, T200
        /// and Z2001 use 1, 2 and sometimes 3, while T9000E, Z8000T, NZ200T, SP60 and VSMJ use 11
        /// and 12. Every model has "0" for no operation. Looking up a missing model or code with
        /// the indexer throws KeyNotFoundException, so names not in this table need TryGetValue or
        /// ContainsKey. The field is public and not readonly, so any code can replace it or add
        /// entries.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> dict_self_learn;
        

        /// <summary>
        /// Runs once, before the first access to SLC, and fills all 18 model entries through
        /// collection initializers, which call Add for each pair. Add throws on a repeated key. An
        /// exception here would surface as TypeInitializationException and leave SLC unusable for
        /// the rest of the process, so every new model or code must use a key not already in its
        /// dictionary. Codes are strings, so an integer read from a device must be converted first,
        /// e.g. 11 to "11".
        /// </summary>
        static SLC()
        {
            //自学习Code
            dict_self_learn = new Dictionary<string, Dictionary<string, string>>()
            {
                {
                    "T9000E", new Dictionary<string, string>
                    {
                        {"0", "No operation"},
                        {"11", "Synchronizer static self-learning"},
                        {"12", "Synchronization machine comprehensive self-learning"},
                    }
                },
                {
                    "T9000", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"1", "静态自学习"},
                        {"2", "动态自学习"},
                        {"3", "完全静态自学习"}
                    }
                },
                {
                    "Z8000T", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"11", "SVC 同步机静态自学习（FVC 同步机空载自学习）"},
                        {"12", "SVC 同步机全面自学习（FVC 同步机带载自学习）"}
                    }
                },
                {
                    "T8000D", new Dictionary<string, string>
                    {
                        {"0", "无操作" },
                        {"1", "异步机静态自学习" },
                        {"2", "异步机全面自学习" },
                        {"3", "异步机完全静态自学习" }
                    }
                },
                {
                    "T8000DE", new Dictionary<string, string>
                    {
                        {"0", "No operation" },
                        {"1", "Asynchronous motor static  auto-tuning " },
                        {"2", "Asynchronous motor auto-tuning" },
                        {"3", "Asynchronous motor dynamic parameters    auto-tuning" }
                    }
                },
                {
                    "T200E", new Dictionary<string, string>
                    {
                        {"0", "No operation" },
                        {"1", "static auto-tuning " },
                        {"2", "dynamic auto-tuning" },
                        {"3", "complete static auto-tuning" }
                    }
                },
                {
                    "NZ200T", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"11", "同步机静态自学习"},
                        {"12", "同步机全面自学习"}
                    }
                },
                {
                    "Z2000T", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"11", "SVC 同步机静态自学习（FVC 同步机空载自学习）"},
                        {"12", "SVC 同步机全面自学习（FVC 同步机带载自学习）"}
                    }
                },
                {
                    "SP60", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"11", "SVC 同步机静态自学习（FVC 同步机空载自学习）"},
                        {"12", "SVC 同步机全面自学习（FVC 同步机带载自学习）"}
                    }
                },
                {
                    "T800_逆变", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"1", "静态自学习"},
                        {"2", "动态自学习"}
                    }
                },
                {
                    "T800E_Inverter", new Dictionary<string, string>
                    {
                        {"0", "No operation"},
                        {"1", "static auto-tuning "},
                        {"2", "dynamic auto-tuning"}
                    }
                },
                {
                    "F808_逆变", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"1", "静态自学习"},
                        {"2", "动态自学习"}
                    }
                },
                {
                    "T9000T", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"11", "静态自学习"},
                        {"12", "动态自学习"}
                    }
                },
                {
                    "T9000TE", new Dictionary<string, string>
                    {
                        {"0", "No operation"},
                        {"11", "static auto-tuning "},
                        {"12", "dynamic auto-tuning"}
                    }
                },
                {
                    "T9000SE", new Dictionary<string, string>
                    {
                        {"0", "No operation"},
                        {"11", "Synchronizer static self-learning"},
                        {"12", "Synchronization machine comprehensive self-learning"}
                    }
                },
                {
                    "Z2001", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"1", "静态自学习"},
                        {"2", "动态自学习"},
                        {"3", "完全静态自学习"},
                    }
                },
                {
                    "T200", new Dictionary<string, string>
                    {
                        {"0", "无操作"},
                        {"1", "静态自学习"},
                        {"2", "动态自学习"},
                        {"3", "完全静态自学习"}
                    }
                },
                {
                    "VSMJ", new Dictionary<string, string>
                    {
                        {"0", "No operation"},
                        {"11", "Static auto-tuning"},
                        {"12", "Dynamic auto-tuning"}
                    }
                }
            };
        }
    }
}
