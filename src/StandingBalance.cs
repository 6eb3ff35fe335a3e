/*
 * Wraps one RotateAxis built at construction and forwards its Test_GetValue string.
 */
namespace Sensor
{
	public class StandingBalance {
        public RotateAxis m_RotateAxis;  
		
		public StandingBalance()
		{
            m_RotateAxis = new RotateAxis();
		}

        public string Test_GetValue()
        {
            return m_RotateAxis.Test_GetValue();
        }
    }
}
