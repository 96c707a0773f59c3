/*
 * Issues job numbers and serial numbers that persist across calls and processes through one small
 * file under the common application data folder. Each public method opens that file through the
 * nested JobNumberFile, reads the last issued pair, optionally advances or overwrites it, and
 * writes the pair back when the using block disposes the wrapper. The file is opened with no
 * sharing, which makes callers who open it at the same time take turns. Job numbers cycle through
 * 1..99999999 and serial numbers through 1..9999. A static constructor runs once per process
 * before first use and carries over a file from an older folder when the new one is absent.
 */
using System;
using System.Security.Permissions;
using System.Text;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace DSS.UtilityLib
{
	public class JobNumber
	{
		/// <summary>
		/// Holds the open stream and the in-memory pair; changes made through its methods reach the
		/// disk only in Dispose, which is why every caller wraps it in a using block.
		/// </summary>
		private class JobNumberFile : IDisposable
		{
			private FileStream stream = null;
			private string filePath = string.Empty;
			/// <summary>
			/// Both values start at 0, below the minimums, and stay 0 when the file is new or
			/// cannot be opened, so the first increment yields 1.
			/// </summary>
			private uint jobNo = 0;
			private uint serialNo = 0;

			/// <summary>
			/// Both maximums fit in int, so the (int) casts in the public methods cannot overflow.
			/// </summary>
			public const uint MinJobNo		=        1;
			public const uint MaxJobNo		= 99999999;
			public const uint MinSerialNo	=        1;
			public const uint MaxSerialNo	=     9999;

			/// <summary>
			/// A null or empty path, which GetPath returns on failure, leaves the stream unopened;
			/// the instance then works only in memory, starting from 0 and saving nothing.
			/// </summary>
			public JobNumberFile(string path)
			{
				if (!string.IsNullOrEmpty(path))
				{
					this.filePath = path;
					// The open result is discarded, so a failed open is not visible to callers of
					// the public methods.
					ResultCode result = this.OpenFile();
				}
			}

			public void Dispose()
			{
				ResultCode result = CloseFile();
			}

			public void IncremanetJobNo()
			{
				// Wraps through NextNumber, so 99999999 advances to 1.
				this.jobNo = NextNumber(this.jobNo, MinJobNo, MaxJobNo);
			}

			public void IncremanetSerialNo()
			{
				this.serialNo = NextNumber(this.serialNo, MinSerialNo, MaxSerialNo);
			}

			/// <summary>
			/// An out-of-range value is rejected and the stored value is left unchanged.
			/// </summary>
			public ResultCode SetLastJobNo(uint jobNo)
			{
				if ((jobNo < MinJobNo) || (jobNo > MaxJobNo))
				{
					return ResultCode.ErrorInvalidArgument;
				}

				this.jobNo = jobNo;

				return ResultCode.Success;
			}

			public ResultCode SetLastSerialNo(uint serialNo)
			{
				if ((serialNo < MinSerialNo) || (serialNo > MaxSerialNo))
				{
					return ResultCode.ErrorInvalidArgument;
				}

				this.serialNo = serialNo;

				return ResultCode.Success;
			}

			public uint JobNo
			{
				get
				{
					return this.jobNo;
				}
			}

			public uint SerialNo
			{
				get
				{
					return this.serialNo;
				}
			}

			/// <summary>
			/// Previews the next value without changing state; Dispose still rewrites the unchanged
			/// pair.
			/// </summary>
			public uint NextJobNo
			{
				get
				{
					return NextNumber(this.jobNo, MinJobNo, MaxJobNo);
				}
			}

			public uint NextSerialNo
			{
				get
				{
					return NextNumber(this.serialNo, MinSerialNo, MaxSerialNo);
				}
			}

			private ResultCode OpenFile()
			{
				ResultCode result = ResultCode.Error;

				try
				{
					// i runs from 3000 down to 0 in steps of 100, giving 31 attempts with a 100 ms
					// sleep after each failure, about 3.1 s in all while another holder keeps the
					// file. Only IOException is retried; other exceptions, such as
					// UnauthorizedAccessException, go to the outer catch.
					for (int i = 3000; i >= 0; i -= 100)
					{
						try
						{
							// OpenOrCreate makes the file if it is missing, and FileShare.None
							// holds it exclusively until CloseFile.
							stream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
						}
						catch (IOException)
						{
							stream = null;
						}
						if (stream != null)
						{
							break;
						}
						System.Threading.Thread.Sleep(100);
					}

					if (stream != null)
					{
						// A new file gets 128 zero bytes, so its stored pair reads as 0/0 and the
						// first issued numbers are 1.
						if (stream.Length == 0)
						{
							Byte[] data = new Byte[128];
							stream.Write(data, 0, data.Length);
						}
						else
						{
							Byte[] data = new Byte[8];
							// Bytes 0–3 hold the job number and bytes 4–7 the serial number, each
							// a uint in BitConverter's machine byte order; CloseFile writes them
							// in the same layout.
							stream.Read(data, 0, data.Length);
							this.jobNo = BitConverter.ToUInt32(data, 0);
							this.serialNo = BitConverter.ToUInt32(data, 4);
							// An out-of-range stored value resets to the minimum, so a bad job
							// value becomes 1 and the next increment issues 2.
							if (this.jobNo > JobNumberFile.MaxJobNo)
							{
								this.jobNo = JobNumberFile.MinJobNo;
							}
							if (this.serialNo > JobNumberFile.MaxSerialNo)
							{
								this.serialNo = JobNumberFile.MinSerialNo;
							}
						}
						result = ResultCode.Success;
					}
				}
				catch (Exception e)
				{
					// Any failure while opening or reading releases the stream, so nothing is
					// written back at Dispose.
					if (stream != null)
					{
						stream.Dispose();
						stream = null;
					}
				}

				return result;
			}

			private ResultCode CloseFile()
			{
				ResultCode result = ResultCode.Error;

				try
				{
					if (stream != null)
					{
						// Seeks to the start and overwrites only the first 8 bytes, leaving the
						// rest of the 128-byte block alone; closing the stream then releases the
						// exclusive hold.
						Byte[] jobbyte = BitConverter.GetBytes(this.jobNo);
						Byte[] serialbyte = BitConverter.GetBytes(this.serialNo);
						stream.Seek(0, SeekOrigin.Begin);
						stream.Write(jobbyte, 0, jobbyte.Length);
						stream.Write(serialbyte, 0, serialbyte.Length);
						stream.Close();
						stream.Dispose();
						stream = null;
	
						result = ResultCode.Success;
					}
				}
				catch (Exception e)
				{
					// On a write failure the stream is released and the Error result is discarded
					// by Dispose.
					if (stream != null)
					{
						stream.Dispose();
						stream = null;
					}
				}

				return result;
			}

			/// <summary>
			/// value is a uint, so 99999999 + 1 cannot overflow; anything above max wraps to min,
			/// for example serial 9999 becomes 1.
			/// </summary>
			private uint NextNumber(uint value, uint min, uint max)
			{
				value++;
				if (value > max)
				{
					value = min;
				}
				return value;
			}
		}
		
		/// <summary>
		/// Copies only when the new file is missing and the old one exists. Copy failures are
		/// swallowed, in which case numbering starts again from 1 in the new file.
		/// </summary>
		static JobNumber()
		{
			// 旧フォルダのDSSJobNo.datを新フォルダのDSSJobNo.datへコピー
			var OldFile = "DSSJobNo.Dat";
			var NewFile = GetPath();
			if (!File.Exists(NewFile))
			{
				var fullName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\DSSPlayerProR5"),OldFile);
				if (File.Exists(fullName))
				{
					// コピー
					try
					{
						File.Copy(fullName, NewFile);
					}
					catch (Exception)
					{
					}
				}
			}
		}
		/// <summary>
		/// EmployeeIDとJobNoを同時に採番
		/// </summary>
		/// <param name="arJobNo">採番JobNo</param>
		/// <param name="arSerialNo">採番SerialNo</param>
		/// <param name="count">採番数</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNewNumber(out int[] arJobNo, out int[] arSerialNo, int count)
		{
			// The out arrays are set to empty before validation, so callers get non-null arrays
			// even on error.
			arJobNo = new int[0];
			arSerialNo = new int[0];
			if (count <= 0)
			{
				return ResultCode.ErrorInvalidArgument;
			}

			arJobNo = new int[count];
			arSerialNo = new int[count];

			// The whole batch is issued under one open and saved once at the end. For example, a
			// last pair of 5/9998 with count 3 gives jobs 6, 7, 8 and serials 9999, 1, 2.
			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				for (int i = 0; i < count; i++)
				{
					file.IncremanetJobNo();
					file.IncremanetSerialNo();
					arJobNo[i] = (int)file.JobNo;
					arSerialNo[i] = (int)file.SerialNo;
				}
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// JobNoを採番
		/// </summary>
		/// <param name="arJobNo">採番JobNo</param>
		/// <param name="count">採番数</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNewNumber(out int[] arJobNo, int count)
		{
			arJobNo = new int[0];
			if (count <= 0)
			{
				return ResultCode.ErrorInvalidArgument;
			}

			arJobNo = new int[count];

			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				for (int i = 0; i < count; i++)
				{
					file.IncremanetJobNo();
					arJobNo[i] = (int)file.JobNo;
				}
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// EmployeeIDとJobNoを採番
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <param name="serialNo">採番SerialNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNewNumber(out int jobNo, out int serialNo)
		{
			jobNo = 0;
			serialNo = 0;

			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				file.IncremanetJobNo();
				file.IncremanetSerialNo();

				jobNo = (int)file.JobNo;
				serialNo = (int)file.SerialNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// JobNoを採番
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNewNumber(out int jobNo)
		{
			jobNo = 0;

			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				file.IncremanetJobNo();

				jobNo = (int)file.JobNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// 最終採番後のEmployeeIDとJobNoを取得する
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <param name="serialNo">採番SerialNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetCurrentNumber(out int jobNo, out int serialNo)
		{
			jobNo = 0;
			serialNo = 0;

			// Even a read-only query takes the exclusive hold and rewrites the same values on
			// Dispose.
			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				jobNo = (int)file.JobNo;
				serialNo = (int)file.SerialNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// SerialNoだけを採番 (RecordingNumber)
		/// </summary>
		/// <param name="serialNo">採番SerialNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNewSerialNumber(out int serialNo)
		{
			// Leaves the job number unchanged and advances only the serial number.
			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				file.IncremanetSerialNo();
				serialNo = (int)file.SerialNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// 最終採番後のSerialNoを取得する (RecordingNumber)
		/// </summary>
		/// <param name="serialNo">採番SerialNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetCurrentSerialNumber(out int serialNo)
		{
			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				serialNo = (int)file.SerialNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// 最終採番後のJobNoを取得する
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetCurrentNumber(out int jobNo)
		{
			jobNo = 0;

			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				jobNo = (int)file.JobNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// 次回採番予定のEmployeeIDとJobNoを取得する
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <param name="serialNo">採番SerialNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNextNumber(out int jobNo, out int serialNo)
		{
			jobNo = 0;
			serialNo = 0;

			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				jobNo = (int)file.NextJobNo;
				serialNo = (int)file.NextSerialNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// 次回採番予定のJobNoを取得する
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode GetNextNumber(out int jobNo)
		{
			jobNo = 0;

			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				jobNo = (int)file.NextJobNo;
			}

			return ResultCode.Success;
		}

		/// <summary>
		/// 採番情報を更新する
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <param name="serialNo">採番SerialNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode UpdateLastNumber(int jobNo, int serialNo)
		{

			// Comparing an int with these uint constants promotes both sides to long, so negative
			// arguments are caught by the lower bound.
			if ((jobNo < JobNumberFile.MinJobNo) || (jobNo > JobNumberFile.MaxJobNo) ||
				(serialNo < JobNumberFile.MinSerialNo) || (serialNo > JobNumberFile.MaxSerialNo))
			{
				return ResultCode.ErrorInvalidArgument;
			}

			ResultCode result = ResultCode.Error;
			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				// The values set here become the "last issued" pair, so the next GetNewNumber
				// returns each plus one. Both ranges were already checked, so the serial result
				// that is returned also reflects the job setter.
				result = file.SetLastJobNo((uint)jobNo);
				result = file.SetLastSerialNo((uint)serialNo);
			}

			return result;
		}

		/// <summary>
		/// 採番情報を更新する
		/// </summary>
		/// <param name="jobNo">採番JobNo</param>
		/// <returns>処理結果</returns>
		public static ResultCode UpdateLastNumber(int jobNo)
		{

			if ((jobNo < JobNumberFile.MinJobNo) || (jobNo > JobNumberFile.MaxJobNo))
			{
				return ResultCode.ErrorInvalidArgument;
			}

			ResultCode result = ResultCode.Error;
			using (JobNumberFile file = new JobNumberFile(GetPath()))
			{
				// As with the two-value overload, the next issued job number will be jobNo + 1.
				result = file.SetLastJobNo((uint)jobNo);
			}

			return result;
		}

		private static string GetPath()
		{
			string result = "";

			try
			{
				// Directory.CreateDirectory does nothing if the folder already exists. Any failure
				// leaves the path empty, which puts JobNumberFile into its in-memory-only mode.
				var DirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\AudioCommon");
				Directory.CreateDirectory(DirPath);
				result = Path.Combine(DirPath, "DSSJobNo.Dat");
			}
			catch (Exception e)
			{
			}

			return result;
		}
	}
}
