/*
 * Builds, for the current main character, a table of places, each with the events read from
 * PlaceSetting XML, and re-rolls which events are active each time Timer signals that a day has
 * passed. Each EventInfo decides for itself, by chance or by day number, and sends its email the
 * moment it fires, so checking and mailing happen together. Public lookups return a place's active
 * list or whether an event name is active anywhere. An event's effect runs through the EventAction
 * method of the same name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;

public class PlaceEventInfo
{
    public string EventName;
    public string PlaceName;
    public string EventLabelText;

    public PlaceEventInfo(string eventName, string placeName, string eventLabelText)
    {
        EventName = eventName;
        PlaceName = placeName;
        EventLabelText = eventLabelText;
    }
}

/// <summary>
/// Value has two meanings depending on Mode: a chance in tenths for Random, and a day number for
/// Day.
/// </summary>
public struct EventInfo
{
    public string EventName;
    public EventMode Mode;
    public int value;
    public OriginEmail Email;

    public EventInfo(string eventName, EventMode mode, int value, OriginEmail email)
    {
        EventName = eventName;
        Mode = mode;
        this.value = value;
        Email = email;
    }

    /// <summary>
    /// Each call decides afresh and sends the email whenever the event fires, so repeated calls can
    /// mail again. Random fires when value/10 exceeds a roll in [0,1]; value 3 fires about 30
    /// percent of the time, and value 0 never fires. Day fires only when the current day equals
    /// value. Any other mode logs an error and counts as inactive.
    /// </summary>
    public bool CheckEventActiveForOneTime()
    {
        switch (Mode)
        {
            case EventMode.Random:
                float roll = UnityEngine.Random.value;
                if (value / 10f > roll)
                {
                    InteractiveManager.Instance.SendEmail(Email);
                    return true;
                }
                break;
            case EventMode.Day:
                if (Timer.Instance.GetDay == value)
                {
                    InteractiveManager.Instance.SendEmail(Email);
                    return true;
                }
                
                break;
            default:
                Debug.LogError("SomethingWrong");
                break;
        }

        return false;
    }
}

public class PlaceEvent
{
    public string PlaceName;
    public List<EventInfo> EventInfoList = new List<EventInfo>();
    public List<EventInfo> CurrentActiveEvent = new List<EventInfo>();

    public PlaceEvent(string PlaceName,List<EventInfo> EventInfoList)
    {
        this.PlaceName = PlaceName;
        this.EventInfoList = EventInfoList;
    }

    /// <summary>
    /// The active subset is rebuilt from scratch, so a Random event active yesterday may drop out
    /// today.
    /// </summary>
    public void CheckCurrentActiveEvent()
    {
        CurrentActiveEvent.Clear();
        foreach (var item in EventInfoList)
        {
            if (item.CheckEventActiveForOneTime())
            {
                CurrentActiveEvent.Add(item);
            }
        }
    }
}

/// <summary>
/// The first instance to wake claims Instance; later ones leave it unchanged.
/// </summary>
public class EventManager : MonoBehaviour
{
    public static EventManager Instance;

    public List<PlaceEvent> PlaceEventList = new List<PlaceEvent>();

    public List<PlaceEventInfo> TodayPlaceEventInfoList = new List<PlaceEventInfo>();

    private EventAction eventAction = new EventAction();

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Places are loaded before the subscription so the first day-pass check has places to scan;
    /// InteractiveManager.Instance and Timer.Instance must exist by Start.
    /// </summary>
    void Start()
    {
        LoadPlaceEvent();
        Timer.Instance.AfterDayPassEvent += new Timer.AfterAction(CheckAllPlaceEvent);
    }

    /// <summary>
    /// Narrows the document to the main character's node through InteractiveManager, then builds
    /// one PlaceEvent per Place and one EventInfo per Event. A load failure is only logged, and the
    /// method continues with an empty document. Mode and EmailType go through case-sensitive
    /// Enum.Parse, Value through Int32.Parse and IsContainAds through Boolean.Parse, so malformed
    /// text throws.
    /// </summary>
    void LoadPlaceEvent()
    {
        XmlDocument xml = new XmlDocument();

        try
        {
            TextAsset xmlText = Resources.Load("XmlSetting/PlaceSetting") as TextAsset;
            System.IO.StringReader read = new System.IO.StringReader(xmlText.text);
            XmlReader infoReader = XmlReader.Create(read);
            xml.Load(infoReader);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        XmlNode mainCharacterNode = InteractiveManager.Instance.LoadMainCharacterNode(xml);

        XmlNodeList PlaceXmlNodeList = mainCharacterNode.SelectNodes("descendant::Place");
        foreach (XmlNode item in PlaceXmlNodeList)
        {
            string PlaceName = ((XmlElement) item).GetAttribute("Name");
            List<EventInfo> EventInfoList = new List<EventInfo>();
            XmlNodeList eventXmlNodeList = item.SelectNodes("descendant::Event");
            //如果有Event就加入到list
            foreach (XmlNode InnerNode in eventXmlNodeList)
            {
                string EventName = ((XmlElement) InnerNode).GetAttribute("Name");
                string modeStr = InnerNode.SelectSingleNode("./Mode").InnerText;
                int value = Int32.Parse(InnerNode.SelectSingleNode("./Value").InnerText);
                XmlNode EmailNode = InnerNode.SelectSingleNode("./Email");
                string Sender = EmailNode.SelectSingleNode("./Sender").InnerText;
                string Title = EmailNode.SelectSingleNode("./Title").InnerText;
                string Content = EmailNode.SelectSingleNode("./Content").InnerText;
                string From = EmailNode.SelectSingleNode("./From").InnerText;
                EmailType emailType = (EmailType) Enum.Parse(typeof(EmailType), EmailNode.SelectSingleNode("./EmailType").InnerText);
                Boolean isContainAds = Boolean.Parse(EmailNode.SelectSingleNode("./IsContainAds").InnerText);
                OriginEmail email = new OriginEmail(Sender, Title, Content, From,emailType, isContainAds);
                EventInfo eventInfo = new EventInfo(EventName, (EventMode) Enum.Parse(typeof(EventMode), modeStr),
                    value,email);
                EventInfoList.Add(eventInfo);
            }

            PlaceEvent placeEvent = new PlaceEvent(PlaceName, EventInfoList);
            PlaceEventList.Add(placeEvent);
        }
    }

    public void CheckAllPlaceEvent()
    {
        foreach (var item in PlaceEventList)
        {
            item.CheckCurrentActiveEvent();
        }
    }

    /// <summary>
    /// Returns the live CurrentActiveEvent list, not a copy, so the next day-pass check clears and
    /// refills it. It returns null when no place has that name; if names repeat, the first match
    /// wins.
    /// </summary>
    public List<EventInfo> GetCurrentActiveEventByPlaceName(string PlaceName)
    {
        foreach (var PE in PlaceEventList)
        {
            if (PE.PlaceName == PlaceName)
            {
                return PE.CurrentActiveEvent;
            }
        }

        return null;
    }

    public bool IsPlaceEventHappenning(string eventName)
    {
        foreach (var PE in PlaceEventList)
        {
            foreach (var currentEvent in PE.CurrentActiveEvent)
            {
                if (currentEvent.EventName == eventName)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Finds a public parameterless method on EventAction whose name equals eventName, such as 睡懒觉,
    /// and invokes it on the shared instance. An unknown name leaves mi null, so Invoke throws.
    /// Exceptions thrown by the handler come back wrapped in TargetInvocationException.
    /// </summary>
    public void DoEventAction(string eventName)
    {
        Type type = Type.GetType("EventAction");
        MethodInfo mi = type.GetMethod(eventName, new Type[0]);
        mi.Invoke(eventAction, null);
    }
}
