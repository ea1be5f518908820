/*
 * Calls page.ExchangeElement at a repeating interval while the page is playing, and shortens the
 * interval each cycle.
 */
using UnityEngine;

public class Game2Timer : HotFixBaseInheritMono
{
    public Game2Node page;
    public Timer timer;

    int reductionTime;

    public void StartTimer(int timeLength, int reductionTime)
    {
        if (timeLength < 0) return;

        gameObject.SetActive(true);

        timer.allLength = timeLength;
        this.reductionTime = reductionTime;

        timer.endAction = () =>
        {
            if (page.isPlaying)
            {
                page.ExchangeElement();
                // Shrinks only while above exchangeTimeRange[1]: length 10, reduction 2 and floor
                // 5 give 10, 8, 6, 4, then it stays at 4. When the page is not playing, the timer
                // is not reset.
                if(timer.allLength > page.game3DataModel.currentConfig.exchangeTimeRange[1])
                {
                    timer.allLength -= this.reductionTime;
                }
                timer.ResetTimer(true);
            }
        };

        timer.ResetTimer(true);
    }
}
