using System;

namespace CutLog
{
    /// <summary>Класс для передачи данных о работе алгоритма (только экземпляры)</summary>
    public class log_describe
    {
        /// <summary>Диаметр сечения допуска (мм)</summary>
        public int d_main;
        /// <summary>Диаметр сечения допуска (мм), до которого равномерная подача</summary>
        public int d_ext;
        /// <summary>Диаметр сечения заболони (мм), если извлекается</summary>
        public int d_zabolon;
        /// <summary>Диаметр сечения ложного ядра (мм)</summary>
        public int d_nuclear;
        /// <summary>Длина бревна</summary>
        public int llog;
        /// <summary>Объем бревна (куб. м)</summary>
        public double v;
        /// <summary>Версия алгоритма раскроя (нужна при открытии сохраненного файла)</summary>
        public int vers;
    }

    /// <summary>Для извлечения данных при вызове внешней программы</summary>
    [Serializable]
    public class describe
    {
        /// <summary>
        /// This class is marked Serializable, so its field names and types form the stored layout.
        /// Renaming or retyping a field breaks reading data written before the change.
        /// </summary>
        public int nn_task;

        public int Layer;

        /// <summary>Подпись о наличии выделения ложного ядра</summary>
        public bool checked_nuclear;
        /// <summary>Подпись о наличии процентного содержания ложного ядра</summary>
        public int percent_nuclear;

        /// <summary>Подпись о наличии выделения заболони</summary>
        public bool checked_zabolon;
        /// <summary>Подпись о наличии процентного содержания заболони</summary>
        public int percent_zabolon;

        /// <summary>
        /// Unlike the other fields, this one defaults to null rather than zero, so readers must
        /// handle an unset path.
        /// </summary>
        public string path;
    }
}
