/*
 * Receives Unity animation events through the method named Event and forwards them to the shared
 * static EventHandler, splitting a parameter such as "Hit|1|fx" into the name "Hit" and the
 * arguments ["1", "fx"].
 */
using UnityEngine;

namespace DALLELIA
{
    /// <summary>
    /// 这是动画回调用的
    /// 干万！干万！不要更改这里的名称
    /// </summary>
    public class AnimationEvent : MonoBehaviour
    {
        public static AnimationEventHandler EventHandler = null;

        private static char[] split = "|".ToCharArray();

        public void Event(string param)
        {
            if ( EventHandler == null )
            {
                return;
            }

            if ( string.IsNullOrEmpty( param ) )
            {
                return;
            }

            int index = param.IndexOf('|');

            // With no '|', or with '|' as the first character, the whole string is passed on as
            // the name; for example, "|x" is invoked as "|x".
            if (index <= 0)
            {
                EventHandler.Invoke(param);
                return;
            }

            string eventName = param.Substring(0, index);
            param = param.Substring(index + 1);

            var args = param.Split(split);

            if(args == null || args.Length == 0)
            {
                return;
            }

            EventHandler.Invoke(eventName, args);
        }
    }
}
