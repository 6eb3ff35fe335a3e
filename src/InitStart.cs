/*
 * Estimates a resting orientation by voting. InitStartProcess groups incoming quaternions into at
 * most five slots, each kept as a running average of samples within 5 degrees of it, and returns
 * the slot seen most often. GetMaxFre reads the current winner without adding a sample, and ReInit
 * clears every slot.
 */
using UnityEngine;
using System;

namespace Sensor
{
	public class InitStart
	{
		
		/// <summary>
		/// Parallel arrays: slot i holds an averaged quaternion, and data_fre_list[i] holds how
		/// many samples it has absorbed.
		/// </summary>
		private Quaternion[] data_quat_init = new Quaternion[5];
		private int[] data_fre_list = new int[5];
		private bool is_process_flag;
		private int datacount;

		public Quaternion[] Data_quat_init
		{
			get { return data_quat_init;}
		}

		public int[] Data_fre_init
		{
			get {return data_fre_list;}
		}

		public Quaternion InitStartProcess(Quaternion still_quat)
		{
			int max_index;

			if(datacount == 0)
			{
				//first date
				data_quat_init[datacount] = still_quat;
				data_fre_list[datacount] = 1;
				datacount++;
			}
			else if(datacount <= 5)
			{
				for(int i = 0;i < datacount;i++)
				{
					// A sample merges into every slot within 5 degrees, not just the first match.
					if(Math.Abs(Quaternion.Angle(data_quat_init[i],still_quat)) < 5f)
					{
						// Slerping by 1/(n+1) keeps a running mean, so a slot holding 3 samples
						// moves a quarter of the way toward the new one.
						float t = (1f/(data_fre_list[i]+1));
						data_quat_init[i] = Quaternion.Slerp(data_quat_init[i],still_quat,t);
						data_fre_list[i] = data_fre_list[i]+1;
						is_process_flag = true;
					}
				}

				if(!is_process_flag)
				{
					if(datacount < 5)
					{
						data_quat_init[datacount] = still_quat;
						data_fre_list[datacount] = 1;
						datacount++;
					}
					else
					{
						// When all five slots are full, the least frequent slot is overwritten,
						// with the lowest index winning a tie.
						int temp_index = GetMinAndIndex(data_fre_list);
						data_quat_init[temp_index] = still_quat;
						data_fre_list[temp_index] = 1;
					}
				}

				is_process_flag = false;
			}
			else
			{
				datacount = 0;
				data_fre_list = new int[5];
				data_quat_init = new Quaternion[5];
				is_process_flag = false;
			}

			// Ties go to the lowest index, and before any sample this is slot 0, which holds a
			// default Quaternion.
			max_index = GetMaxAndIndex(data_fre_list);

			return data_quat_init[max_index];
		}

		public Quaternion GetMaxFre()
		{
			int max_index = GetMaxAndIndex(data_fre_list);
			return data_quat_init[max_index];
		}

		//计算当前四元数与初始四元数之间的角度差
		public float CalAngle(Quaternion q1,Quaternion q2)
		{
			// Taking the absolute dot product treats q and -q as one rotation, and Min keeps Acos
			// from receiving rounding above 1; a dot of 1 gives 0 degrees.
			double DeltAngle = 2 * Math.Acos(Math.Min(Math.Abs(q1.x * q2.x + q1.y * q2.y + q1.z * q2.z + q1.w * q2.w), 1));
			DeltAngle = 180 * DeltAngle / Math.PI;
			return(float)DeltAngle;
		}


		//获取最小值以及其所在的index
		private int GetMinAndIndex(params int[] pa)
		{
			int index = -1;
			if(pa.Length != 0)
			{
				int min = pa[0];
				index = 0;
				for (int i = 0; i < pa.Length; i++)
				{
					
					if(min > pa[i])
					{
						index = i;
						min = pa[i];
					}
				}
			}
			return index;
		}

		//获取最大值以及其所在的index
		private int GetMaxAndIndex(params int[] pa)
		{
			int index = -1;
			if(pa.Length != 0)
			{
				int max = pa[0];
				index = 0;
				for (int i = 0; i < pa.Length; i++)
				{
					
					if(max < pa[i])
					{
						index = i;
						max = pa[i];
					}
				}
			}
			return index;
		}

		//清空
		public void ReInit()
		{
			datacount = 0;
			data_fre_list = new int[5];
			data_quat_init = new Quaternion[5];
			is_process_flag = false;
		}

	}
}
