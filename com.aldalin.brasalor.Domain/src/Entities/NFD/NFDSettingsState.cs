/*
 * Data object tracking the settings state of one KKM. It holds the OFD address and service
 * instance, two integer timing settings, server and client hash strings, a nullable status with
 * the time it last changed, and a delivery count. Every property is a virtual get/set over a
 * private field with no checks, and setting Status does not update StatusChangedDateTime.
 */
using com.aldalin.brasalor.Domain.Entities;
using com.aldalin.brasalor.Domain.Entities.Interfaces;
using com.aldalin.brasalor.Domain.Entities.KKMs;
using com.aldalin.brasalor.Domain.Entities.Others;
using System;

namespace com.aldalin.brasalor.Domain.Entities.NFD
{
    public class NFDSettingsState : AbstractDataObject
    {
        // Касса
        private KKM kkm;
        // Адрес ОФД
        private string ofdUrl;
        // Сервис ОФД
        private ServiceInstance serviceInstance;
        // Время задержки
        private int allowedOfflinePeriod;
        // Таймаут синхронизации
        private int settingsSynchronizationTimeout;
        // Хэш набора параметров присланного с сервера
        private string serverHash;
        // Хэш набора параметров присланного с клиента
        private string clientHash;
        // Текущее состояние
        private Nullable<NFDSettingsStateStatus> status;
        // Время перехода в текущее состояние
        private Nullable<DateTime> statusChangedDateTime;
        // Количество передачи набора параметров из ОФД в РНМ
        private int providedCount;

        public virtual KKM KKM { get => kkm; set => kkm = value; }
        public virtual string OFDUrl { get => ofdUrl; set => ofdUrl = value; }
        public virtual ServiceInstance ServiceInstance { get => serviceInstance; set => serviceInstance = value; }
        public virtual int AllowedOfflinePeriod { get => allowedOfflinePeriod; set => allowedOfflinePeriod = value; }
        public virtual int SettingsSynchronizationTimeout { get => settingsSynchronizationTimeout; set => settingsSynchronizationTimeout = value; }
        public virtual string ServerHash { get => serverHash; set => serverHash = value; }
        public virtual string ClientHash { get => clientHash; set => clientHash = value; }
        /// <summary>
        /// Status and StatusChangedDateTime both start null, unlike the int fields, which start at
        /// zero.
        /// </summary>
        public virtual Nullable<NFDSettingsStateStatus> Status { get => status; set => status = value; }
        public virtual Nullable<DateTime> StatusChangedDateTime { get => statusChangedDateTime; set => statusChangedDateTime = value; }
        /// <summary>
        /// ProvidedCount is a plain int with no increment method here, so it changes only when it
        /// is assigned.
        /// </summary>
        public virtual int ProvidedCount { get => providedCount; set => providedCount = value; }
    }
}
