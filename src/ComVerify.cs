using System.Linq;

namespace ZENRIRIO
{
    /// <summary>
    /// 親局の子局データと画面の子局データの照合
    /// </summary>
    public static class ComVerify
    {
        /// <summary>
        /// 受信データのヘッダ長
        /// </summary>
        private const int HeaderLength = 0x0A;

        /// <summary>
        /// 両データのDATA部(ヘッダとETXの間)が一致するか
        /// </summary>
        /// <param name="isPL3">PL3子局か(PL3のデータも同じ形式で照合する)</param>
        /// <param name="dbData">親局が保持している子局データ</param>
        /// <param name="screenData">画面が保持している子局データ</param>
        /// <returns>一致すれば true、データがない場合は false</returns>
        public static bool Verify(bool isPL3, byte[] dbData, byte[] screenData)
        {
            // ヘッダ + ETX + BCC に満たないデータは照合できない
            if (dbData == null || screenData == null ||
                dbData.Length < HeaderLength + 2 || screenData.Length < HeaderLength + 2)
            {
                return false;
            }
            return DataPart(dbData).SequenceEqual(DataPart(screenData));
        }

        private static byte[] DataPart(byte[] record)
        {
            return record.Skip(HeaderLength).Take(record.Length - HeaderLength - 2).ToArray();
        }
    }
}
