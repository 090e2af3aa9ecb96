using System.Numerics;

namespace FrameWorkHelper
{
    /// <summary>
    /// 数值限制与大数(BigInteger)运算
    /// </summary>
    public static class NumsHelper
    {
        /// <summary>
        /// 不小于0
        /// </summary>
        public static int ToMax(this int Value)
        {
            return Value < 0 ? 0 : Value;
        }

        /// <summary>
        /// 不小于0
        /// </summary>
        public static long ToMax(this long Value)
        {
            return Value < 0 ? 0 : Value;
        }

        /// <summary>
        /// 不小于1
        /// </summary>
        public static int ToMax_1(this int Value)
        {
            return Value < 1 ? 1 : Value;
        }

        /// <summary>
        /// 不小于1
        /// </summary>
        public static long ToMax_1(this long Value)
        {
            return Value < 1 ? 1 : Value;
        }

        /// <summary>
        /// 转为 int,超出 int 范围时取 int 的最大(最小)值
        /// </summary>
        public static int ToMAX(this BigInteger Value)
        {
            if (Value > int.MaxValue) return int.MaxValue;
            if (Value < int.MinValue) return int.MinValue;
            return (int)Value;
        }

        /// <summary>
        /// 大数乘以小数,结果截去小数部分.例如 10 × 0.4 = 4.
        /// </summary>
        public static BigInteger PlusFloat_Biginteger(BigInteger Value, float Multiple)
        {
            // The factor is taken to six decimal places through decimal, so 0.4f counts as 0.4.
            return Value * new BigInteger((decimal)Multiple * 1000000m) / 1000000;
        }

        /// <summary>
        /// 两个大数相除,得到 float.例如 500/2000 = 0.25.
        /// </summary>
        public static float DivideToFloat_Biginteger(this BigInteger Value, BigInteger Divisor)
        {
            return (float)((double)Value / (double)Divisor);
        }

        /// <summary>
        /// double 除以大数,得到 double
        /// </summary>
        public static double Divide_Double_ToBigInt(double Value, BigInteger Divisor)
        {
            return Value / (double)Divisor;
        }
    }
}
