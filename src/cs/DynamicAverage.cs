/*
 * Keeps a running sum beside a queue of the newest samples, so reading the average needs no loop.
 * Each Add drops the oldest sample once the limit is passed. With a limit of 3, adding 10, 20, 30
 * and 40 leaves 20, 30 and 40, averaging 30. Integer division truncates the result.
 */
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// Moving average of the last samples, as many as the constructor says.
    /// </summary>
    public class DynamicAverage
    {
        private readonly Queue<int> m_queueSamples = new Queue<int>();
        private readonly int m_nMaxCount;
        private long m_lSum = 0;

        public DynamicAverage(int a_nMaxCount)
        {
            m_nMaxCount = a_nMaxCount;
        }

        public int averageValue
        {
            get { return m_queueSamples.Count == 0 ? 0 : (int)(m_lSum / m_queueSamples.Count); }
        }

        public void Add(int a_nValue)
        {
            m_queueSamples.Enqueue(a_nValue);
            m_lSum += a_nValue;
            if (m_queueSamples.Count > m_nMaxCount)
            {
                m_lSum -= m_queueSamples.Dequeue();
            }
        }
    }
}
