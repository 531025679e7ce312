<?xml version="1.0" encoding="utf-8"?>
<!-- The operating details of each device: its inputs and outputs, joined to the device on its id.
     $group names what starts a new heading (panel, loop, zone), in the order the report's SQL sorts. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:param name="title" />
  <xsl:param name="group" />
  <xsl:key name="inputs" match="inputs/input" use="device" />
  <xsl:key name="isolates" match="isolates/isolate" use="input" />
  <xsl:key name="outputs" match="outputs/output" use="device" />
  <xsl:key name="stages" match="stages/stage" use="output" />
  <xsl:key name="sources" match="allocations/source" use="stage" />
  <xsl:template match="/Report">
    <html>
      <head><title><xsl:value-of select="$title" /></title></head>
      <body>
        <h1><xsl:value-of select="$title" /></h1>
        <p>${Site_Installer.Properties.Report:ReportPrefix} <xsl:value-of select="site/row/name" /></p>
        <table border="1">
          <xsl:for-each select="devices/device">
            <xsl:variable name="device" select="." />
            <xsl:variable name="prev" select="preceding-sibling::device[1]" />
            <xsl:if test="not($prev) or (contains($group, 'panel') and paneladdress != $prev/paneladdress) or (contains($group, 'loop') and loopnumber != $prev/loopnumber) or (contains($group, 'zone') and zone != $prev/zone)">
              <tr><th colspan="9">
                <xsl:choose>
                  <xsl:when test="contains($group, 'zone')">${Site_Installer.Properties.Report:ZoneSettings}: ${Site_Installer.Properties.Report:ZoneNo} <xsl:value-of select="zone" /></xsl:when>
                  <xsl:otherwise>${Site_Installer.Properties.Report:LoopDetails}: <xsl:if test="contains($group, 'panel')">${Site_Installer.Properties.Report:Panel} <xsl:value-of select="concat(paneladdress, ' ', panelname)" />, </xsl:if>${Site_Installer.Properties.Report:Loop} <xsl:value-of select="loopnumber" /></xsl:otherwise>
                </xsl:choose>
                <xsl:text>, </xsl:text>${Site_Installer.Properties.Report:Devices}: <xsl:value-of select="count(../device[(not(contains($group, 'panel')) or paneladdress = $device/paneladdress) and (not(contains($group, 'loop')) or loopnumber = $device/loopnumber) and (not(contains($group, 'zone')) or zone = $device/zone)])" />
              </th></tr>
              <tr><th>${Site_Installer.Properties.Report:Panel}</th><th>${Site_Installer.Properties.Report:PanelName}</th><th>${Site_Installer.Properties.Report:Loop}</th><th>${Site_Installer.Properties.Report:Address}</th><th>${Site_Installer.Properties.Report:ZoneNo}</th><th>${Site_Installer.Properties.Report:ZoneName}</th><th>${Site_Installer.Properties.Report:ZoneBaseAddress}</th><th>${Site_Installer.Properties.Report:DeviceType}</th><th>${Site_Installer.Properties.Report:LocationText}</th></tr>
            </xsl:if>
            <tr><td><xsl:value-of select="paneladdress" /></td><td><xsl:value-of select="panelname" /></td><td><xsl:value-of select="loopnumber" /></td><td><xsl:value-of select="address" /></td><td><xsl:value-of select="zone" /></td><td><xsl:value-of select="zonename" /></td><td><xsl:value-of select="zonebaseaddress" /></td><td><xsl:value-of select="/Report/devicetypes/type[id = current()/devicetype]/name" /></td><td><xsl:value-of select="devicetext" /></td></tr>
            <xsl:if test="key('inputs', id) or key('outputs', id)">
              <tr><td colspan="9">
                <xsl:if test="key('inputs', id)">
                  <table border="1">
                    <tr><th>${Site_Installer.Properties.Report:Inputs}</th><th>${Site_Installer.Properties.Report:DayNight}</th><th>${Site_Installer.Properties.Report:NonLatch}</th><th>${Site_Installer.Properties.Report:Isolate}</th></tr>
                    <xsl:for-each select="key('inputs', id)">
                      <xsl:variable name="action" select="action" />
                      <tr><td><xsl:value-of select="number" />: <xsl:choose>
                        <xsl:when test="$action = 0">${Site_Installer.Properties.Report:InputFire}</xsl:when>
                        <xsl:when test="$action = 1">${Site_Installer.Properties.Report:InputFault}</xsl:when>
                        <xsl:when test="$action = 2">${Site_Installer.Properties.Report:InputReset}</xsl:when>
                        <xsl:when test="$action = 3">${Site_Installer.Properties.Report:InputSilence}</xsl:when>
                        <xsl:when test="$action = 4">${Site_Installer.Properties.Report:InputIsoZones}</xsl:when>
                        <xsl:when test="$action = 5">${Site_Installer.Properties.Report:InputIsoAddrs}</xsl:when>
                        <xsl:when test="$action = 6">${Site_Installer.Properties.Report:InputPreAlarm}</xsl:when>
                        <xsl:when test="$action = 7">${Site_Installer.Properties.Report:InputEvac}</xsl:when>
                        <xsl:when test="$action = 8">${Site_Installer.Properties.Resources:FireAndExtActivate}</xsl:when>
                        <xsl:when test="$action = 9">${Site_Installer.Properties.Resources:FREActivate}</xsl:when>
                        <xsl:when test="$action = 10">${Site_Installer.Properties.Resources:NoneFire}</xsl:when>
                        <xsl:when test="$action = 11">${Site_Installer.Properties.Resources:TestMode}</xsl:when>
                        <xsl:otherwise><xsl:value-of select="$action" /></xsl:otherwise>
                      </xsl:choose></td><td><xsl:if test="daynight = 'True'">&#x2713;</xsl:if></td><td><xsl:if test="nonlatch = 'True'">&#x2713;</xsl:if></td><td>
                        <xsl:for-each select="key('isolates', id)">
                          <xsl:if test="position() &gt; 1">, </xsl:if>
                          <xsl:choose>
                            <xsl:when test="$action = 4"><xsl:value-of select="number + $device/zonebaseaddress - 1" /></xsl:when>
                            <xsl:when test="number = 251">${Site_Installer.Properties.Resources:Delay}</xsl:when>
                            <xsl:otherwise><xsl:value-of select="number" /></xsl:otherwise>
                          </xsl:choose>
                        </xsl:for-each>
                      </td></tr>
                    </xsl:for-each>
                  </table>
                </xsl:if>
                <xsl:if test="key('outputs', id)">
                  <table border="1">
                    <tr><th>${Site_Installer.Properties.Report:Outputs}</th><th>${Site_Installer.Properties.Report:Stage}</th><th>${Site_Installer.Properties.Report:Trigger}</th><th>${Site_Installer.Properties.Report:Mode}</th><th>${Site_Installer.Properties.Report:Delay}</th><th>${Site_Installer.Properties.Report:DoubleKnock}</th><th>${Site_Installer.Properties.Report:MCPOverride}</th><th>${Site_Installer.Properties.Report:DepC}</th></tr>
                    <xsl:for-each select="key('outputs', id)">
                      <xsl:variable name="output" select="." />
                      <xsl:for-each select="key('stages', id)">
                        <xsl:variable name="stage" select="." />
                        <tr><td><xsl:if test="position() = 1">${Site_Installer.Properties.Report:Output} <xsl:value-of select="$output/number" /></xsl:if></td><td><xsl:value-of select="number" /></td><td>
                          <xsl:choose>
                            <xsl:when test="global = 'True' and zone = 'True'">${Site_Installer.Properties.Report:AnyZone2Devs}</xsl:when>
                            <xsl:when test="global = 'True'">${Site_Installer.Properties.Report:Global}</xsl:when>
                            <xsl:otherwise>${Site_Installer.Properties.Report:Allocated}</xsl:otherwise>
                          </xsl:choose>
                          <xsl:if test="key('sources', id)">
                            <xsl:text>: </xsl:text>
                            <xsl:choose>
                              <xsl:when test="panel = 'True'">${Site_Installer.Properties.Report:Panel} </xsl:when>
                              <xsl:when test="address = 'True'">${Site_Installer.Properties.Report:Address} </xsl:when>
                              <xsl:otherwise>${Site_Installer.Properties.Resources:ZoneGroup} </xsl:otherwise>
                            </xsl:choose>
                            <xsl:for-each select="key('sources', id)">
                              <xsl:if test="position() &gt; 1">, </xsl:if>
                              <xsl:choose>
                                <xsl:when test="string(loop) != ''"><xsl:value-of select="concat(number, '/', loop, '/', loopaddress)" /></xsl:when>
                                <xsl:when test="number = 251 and $stage/address = 'True'">${Site_Installer.Properties.Resources:Delay}</xsl:when>
                                <xsl:otherwise><xsl:value-of select="number" /></xsl:otherwise>
                              </xsl:choose>
                            </xsl:for-each>
                          </xsl:if>
                        </td><td>
                          <xsl:choose>
                            <xsl:when test="pulsing = 'True'">${Site_Installer.Properties.Report:Pulsing}</xsl:when>
                            <xsl:when test="continuous = 'True'">${Site_Installer.Properties.Report:Continuous}</xsl:when>
                          </xsl:choose>
                        </td><td><xsl:value-of select="delay" /></td><td><xsl:if test="doubleknock = 'True'">&#x2713;</xsl:if></td><td><xsl:if test="mcpoverride = 'True'">&#x2713;</xsl:if></td><td><xsl:if test="depc = 'True'">&#x2713;</xsl:if></td></tr>
                      </xsl:for-each>
                    </xsl:for-each>
                  </table>
                </xsl:if>
              </td></tr>
            </xsl:if>
          </xsl:for-each>
        </table>
        <p>${Site_Installer.Properties.Report:ReportSuffix}</p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
