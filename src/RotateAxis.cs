/*
 * Detects which axis a stream of angular speeds turns about, and in which direction. SetInputData
 * zeroes readings under 5 in size and stores magnitudes and signed values in two sliding windows.
 * GetAxis votes for the axis with the largest summed magnitude, and GetAxisDir counts signs on
 * that axis in the signed window. GetAxis should run before GetAxisDir, because the direction
 * reads the axis GetAxis last chose.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Sensor
{
	public enum Axis
	{
		X = 0,
		Y,
		Z,
		STILL,
		NONE
	};

	public enum AxisDir
	{
		X_PLUS = 0,
		X_MINUS,
		Y_PLUS,
		Y_MINUS,
		Z_PLUS,
		Z_MINUS,
		NONE
	};

	public class RotateAxis
	{
		private Axis m_axis;
		private AxisDir m_axis_dir;
		private int list_size;
		private int raw_list_size;
		private int still_speed;
		string file_name = "RotateAxis.xml"; 		
		float[] input_data = new float[3];
		/// <summary>
		/// Holds absolute speeds for GetAxis, while raw_data_list keeps the signed ones for
		/// GetAxisDir.
		/// </summary>
		IList<float[]> data_list = new List<float[]>();
        IList<float[]> raw_data_list = new List<float[]>();
        float[] raw_data = new float[3];
        /// <summary>
        /// Vote counters in the order X, Y, Z, STILL. They are not cleared between calls, so votes
        /// for different axes build up side by side until one passes its limit.
        /// </summary>
        float[] axis_occur_times = new float[4];    //x y z still
        float m_occur_times = 10; 
        	
		public RotateAxis() 
		{
			list_size = 20;
			still_speed = 5;
            raw_list_size = 10;
			m_axis = Axis.NONE;
			m_axis_dir = AxisDir.NONE;
		}
			
		public void SetInputData( float[] angle_speed )
		{
            // raw_data and input_data hold only three readings, so a longer array throws; the
            // caller's array is overwritten with the absolute, dead-banded values.
            for (int i = 0; i < angle_speed.Length; i++)
            {
                raw_data[i] = angle_speed[i];
                if (raw_data[i] > -still_speed && raw_data[i] < still_speed)
                {
                    raw_data[i] = 0;
                }
                angle_speed[i] = Math.Abs(angle_speed[i]);
                angle_speed[i] = (angle_speed[i] < still_speed) ? 0 : angle_speed[i];
                input_data[i] = angle_speed[i];
            }
			
			CollectData( input_data );
            CollectRawData(raw_data);
		}
			
		void CollectData(float[] input_data)
		{
			// Trimming happens before adding and only above 20, so the window settles at 21
			// entries, and raw_data_list settles at 11 the same way.
			if( data_list.Count > list_size )
					data_list.RemoveAt( 0 );
			// Clone is required because input_data is a single reused buffer.
			data_list.Add( (float[])input_data.Clone() );
		}
			
		void CollectRawData(float[] input_data)
		{
			if(raw_data_list.Count > raw_list_size)
				raw_data_list.RemoveAt(0);
			raw_data_list.Add((float[])input_data.Clone());
		}

		public Axis GetAxis( )
		{
			// Until 20 samples have gathered, the previous result is returned unchanged.
			if( data_list.Count < list_size )
				return m_axis;
			
			float axis_x = 0;
			float axis_y = 0;
			float axis_z = 0;
			
			foreach( float[] item in data_list )
			{
				axis_x += item[0];
				axis_y += item[1];
				axis_z += item[2];
			}
			
			// An axis wins only when its sum is strictly the largest; any tie, including all
			// zeros, counts as a vote for STILL.
			if( axis_x > axis_y && axis_x > axis_z )
			{
                axis_occur_times[0]++;
                // On the eleventh vote the counters and both windows are cleared, but the axis
                // changes only from STILL. Switching between turning axes, or leaving the initial
                // NONE, therefore has to pass through STILL first.
                if (axis_occur_times[0] > m_occur_times)
                {
                    ResetTime();
                    data_list.Clear();
                    raw_data_list.Clear();
                    if (m_axis == Axis.STILL)
                    {
                        m_axis = Axis.X;
                    }
                }
			}
			else if( axis_y > axis_z && axis_y > axis_x )
			{
                axis_occur_times[1]++;
                if (axis_occur_times[1] > m_occur_times)
                {
                    ResetTime();
                    data_list.Clear();
                    raw_data_list.Clear();
                    if (m_axis == Axis.STILL)
                    {
                        m_axis = Axis.Y;
                    }
                }
			}
			else if( axis_z > axis_y && axis_z > axis_x )
			{
                axis_occur_times[2]++;
                if (axis_occur_times[2] > m_occur_times)
                {
                    ResetTime();
                    data_list.Clear();
                    raw_data_list.Clear();
                    if (m_axis == Axis.STILL)
                    {
                        m_axis = Axis.Z;
                    }
                }
			}
			else
			{
                axis_occur_times[3]++;
                // Six STILL votes switch to STILL without clearing either window.
                if (axis_occur_times[3] > 5)
                {
                    ResetTime();
                    m_axis = Axis.STILL;
                }
			}
			
			return m_axis;
		}

        public AxisDir GetAxisDir()
        {
            // Right after the windows are cleared, this returns NONE without updating m_axis_dir.
            if (raw_data_list.Count < 1)
            {
                return AxisDir.NONE;
            }

            int positive = 0, negative = 0;
            switch (m_axis)
            {
                case Axis.X:
                    positive = negative = 0;
                    foreach (float[] item in raw_data_list)
                    {
                        if (item[0] > 0)
                            positive++;
                        if (item[0] < 0)
                            negative++;
                    }
                    // A direction needs a majority and more than 5 matching samples: 7 positive
                    // and 3 negative give X_PLUS, while 5 and 4 keep the previous direction.
                    if (positive > negative && positive > raw_list_size / 2)
                    {
                        m_axis_dir = AxisDir.X_PLUS;
                    }
                    else if (positive < negative && negative > raw_list_size / 2)
                    {
                        m_axis_dir = AxisDir.X_MINUS;
                    }
                    break;
                case Axis.Y:
                    positive = negative = 0;
                    foreach (float[] item in raw_data_list)
                    {
                        if (item[1] > 0)
                            positive++;
                        if (item[1] < 0)
                            negative++;
                    }
                    if (positive > negative && positive > raw_list_size / 2)
                    {
                        m_axis_dir = AxisDir.Y_PLUS;
                    }
                    else if (positive < negative && negative > raw_list_size / 2)
                    {
                        m_axis_dir = AxisDir.Y_MINUS;
                    }
                    break;
                case Axis.Z:
                    positive = negative = 0;
                    foreach (float[] item in raw_data_list)
                    {
                        if (item[2] > 0)
                            positive++;
                        if (item[2] < 0)
                            negative++;
                    }
                    if (positive > negative && positive > raw_list_size / 2)
                    {
                        m_axis_dir = AxisDir.Z_PLUS;
                    }
                    else if (positive < negative && negative > raw_list_size / 2)
                    {
                        m_axis_dir = AxisDir.Z_MINUS;
                    }
                    break;
                case Axis.STILL:
                    m_axis_dir = AxisDir.NONE;
                    break;
                default:
                    m_axis_dir = AxisDir.NONE;
                    break;
            }
            return m_axis_dir;
        }

        void ResetTime()
        {
            for (int i = 0; i < axis_occur_times.Length; i++)
            {
                axis_occur_times[i] = 0;
            }
        }

        public string Test_GetValue()
        {
            return "Test";
        }


    }
}
