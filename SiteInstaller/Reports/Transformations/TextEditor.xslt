<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:template match="/Report">
    <html>
      <head><title>${Site_Installer.Properties.Report:TextEditorReport}</title></head>
      <body>
        <h1><xsl:value-of select="texts/data/area/areaname" /></h1>
        <table border="1">
          <tr><th>${Site_Installer.Properties.Report:DeviceType}</th><th>${Site_Installer.Properties.Report:Panel}</th><th>${Site_Installer.Properties.Report:PanelName}</th><th>${Site_Installer.Properties.Report:Loop}</th><th>${Site_Installer.Properties.Report:Address}</th><th>${Site_Installer.Properties.Report:ZoneNo}</th><th>${Site_Installer.Properties.Report:ZoneAddress}</th><th>${Site_Installer.Properties.Report:ZoneName}</th><th>${Site_Installer.Properties.Report:DeviceText}</th><th>${Site_Installer.Properties.Report:DateFirstUse}</th><th>${Site_Installer.Properties.Report:Intervention}</th><th>${Site_Installer.Properties.Report:Comment}</th></tr>
          <xsl:for-each select="texts/data/devices/device">
            <tr><td><xsl:value-of select="devicetype" /></td><td><xsl:value-of select="paneladdress" /></td><td><xsl:value-of select="panelname" /></td><td><xsl:value-of select="loopnumber" /></td><td><xsl:value-of select="deviceaddress" /></td><td><xsl:value-of select="zonenumber" /></td><td><xsl:value-of select="zoneaddress" /></td><td><xsl:value-of select="zonetext" /></td><td><xsl:value-of select="devicetext" /></td><td><xsl:value-of select="datefirstuse" /></td><td><xsl:value-of select="intervention" /></td><td><xsl:value-of select="comment" /></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
