/*
 * Parses one queued key/value text file per update for ThreadLoadBreakResumeMediator. Each
 * OnUpdate takes at most one request from GetData and reads the file as UTF-8 lines of the form
 * key|value. It then hands the request back through SetParseData, after which the mediator's
 * UpdateCheck runs the request's callback.
 */
namespace QuasaRo
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using XPEngine;

    public class ThreadLoadBreakResumeEvent : XPEngine.BaseThreadEvent
    {
        ThreadLoadBreakResumeMediator mediator;

        public override void Reset()
        {
            base.Reset();
        }

        public override void SetMediator(IThreadMediator mediator)
        {
            this.mediator = mediator as ThreadLoadBreakResumeMediator;
        }

        public override void OnUpdate()
        {
            //解析完成传递数据
            var data = mediator.GetData();
            if (data == null)
            {
                return;
            }

            //文件不存在
            var filePath = data.filePath;
            // A missing file is still handed back, with parseData left null, so the caller's
            // callback receives null instead of never firing.
            if (!File.Exists(filePath))
            {
                mediator.SetParseData(data);
                return;
            }

			//读取文件并存到字典
            var dic = new Dictionary<string, string>();
            var text = File.ReadAllText(filePath, Encoding.UTF8);
            // An existing but empty file produces an empty dictionary, not null.
            if (!string.IsNullOrEmpty(text))
            {
                var split = text.Split('\n');
                if (split != null && split.Length > 0)
                {
                    for (int i = 0, length = split.Length; i < length; i++)
                    {
                        var s = split[i];
                        if (!string.IsNullOrEmpty(s))
                        {
                            var values = s.Split('|');
                            // Lines with no '|' are skipped and fields past the second are
                            // ignored. A repeated key keeps its last value: "a|1\nb|2|x\na|3"
                            // gives a=3 and b=2.
                            if (values != null && values.Length >= 2)
                            {
                                if (dic.ContainsKey(values[0]))
                                {
                                    dic[values[0]] = values[1];
                                }
                                else
                                {
                                    dic.Add(values[0], values[1]);
                                }
                            }
                        }
                    }
                }
            }

            data.parseData = dic;
			
            mediator.SetParseData(data);
        }
    }
}
